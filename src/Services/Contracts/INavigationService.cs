/*
 * Extends MvvmLight's navigation service with setup from a MasterDetailPage root and with dialogs;
 * only the two-button form takes an okAction.
 */
using GalaSoft.MvvmLight.Views;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Services.Contracts
{
    public interface INavigationService : GalaSoft.MvvmLight.Views.INavigationService
    {
        void Initialize(MasterDetailPage rootPage);
        void ShowDialog(string title, string body, string button);
        void ShowDialog(string title, string body, string okButton, string cancelButton, Action okAction);
    }
}

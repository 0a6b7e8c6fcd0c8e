/*
 * Holds one item for a detail page and writes its backing database object only when it has changed
 * since the item was set. The change test compares JSON snapshots of DataObject, one taken when
 * Item is set and one taken at Save.
 */
using System;
using ObsaVik.Dimensions.Data.Objects.Base;
using ObsaVik.Dimensions.Services.Contracts;
using Newtonsoft.Json;

namespace ObsaVik.Dimensions.ViewModels.Base
{
    public class DetailViewModel<T> : ViewModel
    {
        protected virtual BaseDb DataObject => null;

        public T Item
        {
            get { return _item; }
            set
            {
                if (Set(ref _item, value)) AfterItemSet();
                // The baseline is taken after AfterItemSet, so anything that hook changes in
                // DataObject does not count as an edit. It is retaken even when Set reports no
                // change.
                _originalItem = DataObject != null ? JsonConvert.SerializeObject(DataObject) : null;
            }
        }

        public DetailViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// Returns this so a caller can set the item and keep using the view model in one
        /// expression.
        /// </summary>
        public DetailViewModel<T> Set(T item)
        {
            Item = item;

            return this;
        }

        protected virtual void AfterItemSet()
        {
        }

        public void Save()
        {
            // Without a snapshot, as when DataObject was null at set time, nothing is saved.
            if (string.IsNullOrEmpty(_originalItem))
                return;
             
            var actualItemString = JsonConvert.SerializeObject(DataObject);
            // The serialized texts are compared ordinally, so any difference in any field causes
            // an insert or update, followed by the subclass hook.
            if (!string.Equals(_originalItem ,actualItemString , StringComparison.Ordinal))
            {
                DbHelper.Instance.UpdateOrInsert(DataObject);
                AfterDataSaved();
            }
        }

        protected virtual void AfterDataSaved()
        {
        }

        private string _originalItem;
        private T _item;
    }
}

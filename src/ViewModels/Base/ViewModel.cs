/*
 * Keeps bindable values and commands in one dictionary keyed by the calling property's name, which
 * CallerMemberName fills in. GetValue and SetValue read and write those values and raise
 * PropertyChanged only on a real change. GetCommand builds a relay command on first access and
 * returns that same command afterwards.
 */
using System;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObsaVik.Dimensions.Services.Contracts;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;

namespace ObsaVik.Dimensions.ViewModels.Base
{
    /// Contains a wrapper around RaisePropertyChanged with a bigger support for if-statements
    public abstract class ViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        protected readonly INavigationService _navigationService;

        /// <summary>
        /// Each key holds one kind of entry: a value, or a command with a fixed argument type.
        /// Reusing a name for a different kind makes the casts below throw InvalidCastException.
        /// </summary>
        private readonly Dictionary<string, Property> _properties = new Dictionary<string, Property>();

        private abstract class Property
        {
            public abstract T GetProperty<T>();
        }

        private class PropertyValue : Property
        {
            public object Value { get; set; }

            public Action<string, object, object> OnAftersuccessfulSet { get; }

            public PropertyValue(object o, Action<string, object, object> onAfterSuccesfulSet)
            {
                this.Value = o;
                this.OnAftersuccessfulSet = onAfterSuccesfulSet;
            }

            /// <summary>
            /// This is an unboxing cast, so the stored object must match T. For example, reading a
            /// stored int as long throws.
            /// </summary>
            public override T GetProperty<T>()
            {
                return (T)this.Value;
            }
        }

        private class CommandValue : Property
        {
            ICommand Command { get; }

            public CommandValue(Action onAction)
            {
                Command = new RelayCommand(onAction);
            }

            public override T GetProperty<T>()
            {
                return (T)(object)Command;
            }
        }

        private class CommandValue<TCommandArgs> : Property
        {
            ICommand Command { get; }

            public CommandValue(Action<TCommandArgs> onAction)
            {
                Command = new RelayCommand<TCommandArgs>(onAction);
            }

            public override T GetProperty<T>()
            {
                return (T)(object)Command;
            }
        }

        protected ViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public void GoBack()
        {
            _navigationService.GoBack();
        }

        protected ICommand GetCommand<T>(Action<T> onAction, [CallerMemberName] string propertyName = "")
        {
            // The compiler fills the name itself, so it is empty only when null or "" is passed
            // explicitly. In that case no command is created.
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            CommandValue<T> commandValue;
            if (!_properties.ContainsKey(propertyName))
            {
                _properties.Add(propertyName, commandValue = new CommandValue<T>(onAction));
            }
            else
            {
                // Later onAction arguments are ignored, and the command keeps the delegate from
                // its first access.
                commandValue = (CommandValue<T>)_properties[propertyName];
            }

            return commandValue.GetProperty<ICommand>();
        }

        protected ICommand GetCommand(Action onAction, [CallerMemberName] string propertyName = "")
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            CommandValue commandValue;
            if (!_properties.ContainsKey(propertyName))
            {
                _properties.Add(propertyName, commandValue = new CommandValue(onAction));
            }
            else
            {
                commandValue = (CommandValue)_properties[propertyName];
            }

            return commandValue.GetProperty<ICommand>();
        }

        protected T GetValue<T>([CallerMemberName] string propertyName = "")
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return default(T);
            }

            if (!_properties.ContainsKey(propertyName))
            {
                return default(T);
            }

            return _properties[propertyName].GetProperty<T>();
        }

        protected bool SetValue<T>(T value, [CallerMemberName] string propertyName = "")
        {
            return SetValue(value, null, propertyName);
        }

        protected bool SetValue<T>(T newValue, Action<string, object, object> afterSuccesSet, [CallerMemberName] string propertyName = "")
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }

            // With no entry yet, the original value is default(T). So a first SetValue with the
            // default, such as false for a bool, returns false, stores nothing and raises no
            // event.
            var originalValue = _properties.ContainsKey(propertyName) ? (T)_properties[propertyName].GetProperty<object>() : default(T);
            if (object.Equals(originalValue, newValue))
            {
                return false;
            }

            PropertyValue propertyValue;
            if (!_properties.ContainsKey(propertyName))
            {
                // The callback is stored only when the entry is created, so an afterSuccesSet
                // passed on later calls is ignored.
                _properties.Add(propertyName, propertyValue = new PropertyValue(originalValue, afterSuccesSet));
            }
            else
            {
                propertyValue = (PropertyValue)_properties[propertyName];
            }
            propertyValue.Value = newValue;

            // The event fires after the new value is stored, so handlers see it. The callback then
            // gets the name, the new value and the old value, in that order.
            RaisePropertyChanged(propertyName);
            propertyValue.OnAftersuccessfulSet?.Invoke(propertyName, newValue, originalValue);

            return true;
        }
        public virtual void Initialize()
        {
        }
    }
}

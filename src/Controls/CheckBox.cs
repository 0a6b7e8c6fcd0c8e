/*
 * Icon-based checkbox: a label whose text switches between two icon names as IsChecked changes,
 * with a tap gesture that flips the state. The IsChecked setter stores the value and then
 * refreshes the text. Changes that arrive through bindings call SetValue directly and skip that
 * setter, so the property-changed callback routes them back through it. After each toggle, the
 * optional ItemClickedCommand is run with the checkbox itself as its parameter.
 */
using System.Windows.Input;
using Xamarin.Forms;
using FormsPlugin.Iconize;

namespace ObsaVik.Dimensions.Controls
{
	public class CheckBox : IconLabel
	{
		public static BindableProperty IsCheckedProperty = BindableProperty.Create (
			propertyName: "IsChecked",
			returnType: typeof(bool),
			declaringType: typeof(CheckBox),
			defaultValue: false,
			defaultBindingMode: BindingMode.TwoWay,
			validateValue: null,
			propertyChanged: HandleIsCheckedProperty,
			propertyChanging: null,
			coerceValue: null,
			defaultValueCreator: null);

		public static BindableProperty TagProperty = BindableProperty.Create (
			propertyName: "Tag",
			returnType: typeof(object),
			declaringType: typeof(CheckBox),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay,
			validateValue: null,
			propertyChanged: HandleTagProperty,
			propertyChanging: null,
			coerceValue: null,
			defaultValueCreator: null);

		public static readonly BindableProperty ItemClickedCommandProperty = BindableProperty.Create (
			propertyName: "ItemClickedCommand",
			returnType: typeof(ICommand),
			declaringType: typeof(CheckBox),
			defaultValue: null,
			defaultBindingMode: BindingMode.Default,
			validateValue: null,
			propertyChanged: HandleItemClickedCommandProperty);

		/// <summary>
		/// Bindings call SetValue without going through the IsChecked setter, so this callback
		/// re-enters the setter to refresh the text. The repeated SetValue stores an equal value
		/// and does not raise another change.
		/// </summary>
		static void HandleIsCheckedProperty (BindableObject bindable, object oldValue, object newValue)
		{
			var c = (CheckBox)bindable;
			c.IsChecked = (bool)newValue;
		}
		static void HandleTagProperty (BindableObject bindable, object oldValue, object newValue)
		{
			var c = (CheckBox)bindable;
			c.Tag = newValue;
		}
		static void HandleItemClickedCommandProperty (BindableObject bindable, object oldvalue, object newvalue)
		{
			var c = (CheckBox)bindable;
			c.ItemClickedCommand = (ICommand)newvalue;
		}

		public ICommand ItemClickedCommand {
			get { return (ICommand)GetValue (ItemClickedCommandProperty); }
			set { SetValue (ItemClickedCommandProperty, value); }
		}

		/// <summary>
		/// Size maps onto FontSize, so it sets how large the rendered box icon is drawn.
		/// </summary>
		public double Size {
			get { return this.FontSize; }
			set { this.FontSize = value; }
		}

		public object Tag {
			get { return GetValue (TagProperty); }
			set { SetValue (TagProperty, value); }
		}

		//Utility method to update UI according to its attributes.
		private void UpdateUI ()
		{
			// Text holds an icon key rather than visible words. The IconLabel base is what turns
			// it into the checked or empty box.
			Text = IsChecked ? "md-check-box" : "md-check-box-outline-blank";
		}

		//IsChecked backing property
		public bool IsChecked {
			get { return (bool)GetValue (IsCheckedProperty); }
			set {
				SetValue (IsCheckedProperty, value);
				//Update CheckBox UI
				UpdateUI ();
			}
		}

		public CheckBox ()
		{
			Margin = new Thickness (8, 0, 8, 0);
			TextColor = Color.White;
			VerticalOptions = LayoutOptions.Center;
			VerticalTextAlignment = TextAlignment.Center;
			// The state is toggled before the command runs, so the command sees the new IsChecked
			// value. If the command is null or CanExecute returns false, only the toggle happens.
			GestureRecognizers.Add (new TapGestureRecognizer { Command = new Command (() => {
				//toggle using a local call
				IsChecked = !IsChecked;
				if (ItemClickedCommand != null && ItemClickedCommand.CanExecute (this)) {
					ItemClickedCommand.Execute (this);
				}
			}) });
			// Sets the initial unchecked icon, because the default value false never raises
			// propertyChanged.
			UpdateUI ();
		}
	}
}

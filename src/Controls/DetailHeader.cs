/*
 * Header with a bold white title on the left, a dimmer caption on the right and a thin white rule
 * at the bottom. The header is a grid with one cell, and the label row and the line are both
 * placed in it. HeaderText and HeaderSubText pass straight through to the two labels. Those labels
 * are created in the constructor, so the properties can be used as soon as the header is built.
 */
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Controls
{
	public class DetailHeader : Grid
	{
		StackLayout _labelLayout;
		Label _labelPrimary;
		Label _labelSecondary;
		BoxView _line;

		public string HeaderText {
			get { return _labelPrimary.Text; }
			set {
				_labelPrimary.Text = value;
			}
		}

		public string HeaderSubText {
			get { return _labelSecondary.Text; }
			set {
				_labelSecondary.Text = value;
			}
		}

		public DetailHeader ()
		{
			// One auto-height row and one star column. Both children share this single cell and
			// overlap, and the line's End alignment pins it under the labels.
			RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			RowSpacing = 0;
			ColumnSpacing = 0;
			Children.Add (_labelLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 });
			// The primary label fills and expands, so it takes the leftover width and pushes the
			// secondary label to the right edge.
			_labelLayout.Children.Add (_labelPrimary = new Label {
				FontSize = Const.FontSizeLabelMediumSmall,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.End,
				VerticalTextAlignment = TextAlignment.End,
				HorizontalOptions =LayoutOptions.FillAndExpand,
				FontAttributes = FontAttributes.Bold,
				Margin = new Thickness (0, 0, 0, 0)
			});
			_labelLayout.Children.Add (_labelSecondary = new Label {
				FontSize = Const.FontSizeLabelMediumSmall,
				TextColor = new Color (1, 1, 1, 0.75),
				VerticalOptions = LayoutOptions.End,
				VerticalTextAlignment = TextAlignment.End,
				HorizontalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				Margin = new Thickness (0, 0, 0, 0)
			});
			Children.Add (_line = new BoxView {
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.White,
				VerticalOptions = LayoutOptions.End,
				Margin = new Thickness (0, 0, 0, 0)
			});
			// Row 0 and column 0 are already the defaults. These calls make explicit that the two
			// children overlap.
			Grid.SetColumn (_labelLayout, 0);
			Grid.SetColumn (_line, 0);
			Grid.SetRow (_labelLayout, 0);
			Grid.SetRow (_line, 0);
		}
	}
}

/*
 * Draws a list of PieceEx items as stacked grids, grouped into characters, vehicles and gadgets,
 * each group under its own header. Assigning Pieces, directly or through a binding, runs
 * HandlePiecesProperty, which calls Intialize and then VisualizePack to rebuild every child.
 * VisualizePack takes each group from the filtering properties and passes each piece to
 * VisualizePiece, which adds one grid with a header row and one row per ability. The three label
 * helpers differ only in font size and in whether bold is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Controls
{
    public class PieceView : StackLayout
    {
        /// <summary>
        /// Bindable so Pieces can be set from a binding; the last argument is the property-changed
        /// callback that redraws the view.
        /// </summary>
        public static BindableProperty PiecesProperty = BindableProperty.Create("Pieces", typeof(List<PieceEx>), typeof(PieceView), default(List<PieceEx>), BindingMode.Default, null, HandlePiecesProperty);

        /// <summary>
        /// Runs on each change of the bound value; a value that is not a List&lt;PieceEx&gt;
        /// becomes null through the as cast, and that leaves the view empty.
        /// </summary>
        private static void HandlePiecesProperty(BindableObject bindable, object oldValue, object newValue)
        {
            ((PieceView)bindable).Intialize(newValue as List<PieceEx>);
        }

        #region Properties

        public List<PieceEx> Pieces
        {
            get { return (List<PieceEx>)GetValue(PiecesProperty); }
            set { SetValue(PiecesProperty, value); }
        }

        /// <summary>
        /// Each of these three getters filters Pieces again and returns a new list on every read,
        /// so VisualizePack filters twice per group; LINQ's Where throws on a null source, so they
        /// are only read after VisualizePack's null check.
        /// </summary>
        public List<PieceEx> CharacterPieces
        {
            get { return Pieces.Where(x => x.type_id == Const.PIECE_TYPE_CHARACTER).ToList(); }
        }

        public List<PieceEx> VehiclePieces
        {
            get { return Pieces.Where(x => x.type_id == Const.PIECE_TYPE_VEHICLE).ToList(); }
        }

        public List<PieceEx> GadgetPieces
        {
            get { return Pieces.Where(x => x.type_id == Const.PIECE_TYPE_GADGET).ToList(); }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Sets Pieces before drawing because VisualizePack reads the property, not the argument;
        /// being public, it can also be called directly to redraw.
        /// </summary>
        public void Intialize(List<PieceEx> pieces)
        {
            Pieces = pieces;

            VisualizePack();
        }

        /// <summary>
        /// Clears and rebuilds all children, so repeated calls never stack up duplicate rows. A
        /// group with no pieces gets no header, and a null list leaves the view empty.
        /// </summary>
        private void VisualizePack()
        {
            Children.Clear();

            if (Pieces == null)
            {
                return;
            }

            if (CharacterPieces.Any())
            {
                Children.Add(GetTopHeaderLabel("Characters"));

                foreach (var piece in CharacterPieces)
                {
                    VisualizePiece(piece);
                }
            }

            if (VehiclePieces.Any())
            {
                // Vehicles and gadgets get a header grid with three equal star columns, matching
                // the three columns VisualizePiece uses for pieces whose Type.id is not 1, so
                // Upgrade 1 and Upgrade 2 line up over the level-2 and level-3 names.
                var grid = new Grid { Margin = new Thickness(0, 8, 0, 0), RowSpacing = 0, ColumnSpacing = 0 };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                // The group title goes in column 0 at 14 pt bold; the upgrade captions are 12 pt,
                // not bold, and dimmed.
                grid.Children.Add(GetTopHeaderLabel("Vehicles"), 0, 0);
                grid.Children.Add(GetHeaderLabel("Upgrade 1", false, false), 1, 0);
                grid.Children.Add(GetHeaderLabel("Upgrade 2", false, false), 2, 0);

                Children.Add(grid);

                foreach (var piece in VehiclePieces)
                {
                    VisualizePiece(piece);
                }
            }

            if (GadgetPieces.Any())
            {
                var grid = new Grid { Margin = new Thickness(0, 8, 0, 0), RowSpacing = 0, ColumnSpacing = 0 };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                grid.Children.Add(GetTopHeaderLabel("Gadget"), 0, 0);
                grid.Children.Add(GetHeaderLabel("Upgrade 1", false, false), 1, 0);
                grid.Children.Add(GetHeaderLabel("Upgrade 2", false, false), 2, 0);

                Children.Add(grid);

                foreach (var piece in GadgetPieces)
                {
                    VisualizePiece(piece);
                }
            }
        }

        private void VisualizePiece(PieceEx piece)
        {
            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            // Row 0 holds the name headers and abilities go in rows i + 1, hence the added row;
            // for example, if Helper.Max returns 3 for counts 2, 3 and 1, the grid gets 4
            // auto-height rows.
            var rows = Helper.Max(piece.Abilities.Count, piece.Abilities_Level_2.Count, piece.Abilities_Level_3.Count) + 1;

            for (var i = 0; i < rows; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // A piece whose Type.id is 1 gets one column with its name and level-1 abilities only;
            // its level-2 and level-3 lists still count toward the rows but are not drawn.
            if (piece.Type.id == 1)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                grid.Children.Add(GetHeaderLabel(piece.name), 0, 0);

                for (var i = 0; i < piece.Abilities.Count; i++)
                {
                    grid.Children.Add(GetBodyLabel(piece.Abilities[i].name, false), 0, i +1);
                }
            }
            else
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                grid.Children.Add(GetHeaderLabel(piece.name), 0, 0);
                grid.Children.Add(GetHeaderLabel(piece.name_level_2, false), 1, 0);
                grid.Children.Add(GetHeaderLabel(piece.name_level_3, false), 2, 0);

                // Each ability list fills its own column from row 1 down, so a shorter list leaves
                // empty cells below it.
                for (var i = 0; i < piece.Abilities.Count; i++)
                {
                    grid.Children.Add(GetBodyLabel(piece.Abilities[i].name, false), 0, i + 1);
                }

                for (var i = 0; i < piece.Abilities_Level_2.Count; i++)
                {
                    grid.Children.Add(GetBodyLabel(piece.Abilities_Level_2[i].name, false), 1, i + 1);
                }

                for (var i = 0; i < piece.Abilities_Level_3.Count; i++)
                {
                    grid.Children.Add(GetBodyLabel(piece.Abilities_Level_3[i].name, false), 2, i + 1);
                }
            }

            Children.Add(grid);
        }

        /// <summary>
        /// Top header: 14 pt and bold by default; with isPrimaryText false the text is white at 80
        /// percent opacity.
        /// </summary>
        private Label GetTopHeaderLabel(string name, bool isBold = true, bool isPrimaryText = true)
        {
            var label = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, FontSize = 14, Text = name };

            if (isBold)
            {
                label.FontAttributes = FontAttributes.Bold;
            }

            if (!isPrimaryText)
            {
                label.TextColor = new Color(1, 1, 1, 0.8);
            }

            return label;
        }

        /// <summary>
        /// Same as GetTopHeaderLabel but at 12 pt.
        /// </summary>
        private Label GetHeaderLabel(string name, bool isBold = true, bool isPrimaryText = true)
        {
            var label = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, FontSize = 12, Text = name };

            if (isBold)
            {
                label.FontAttributes = FontAttributes.Bold;
            }

            if (!isPrimaryText)
            {
                label.TextColor = new Color(1, 1, 1, 0.8);
            }

            return label;
        }

        /// <summary>
        /// 10 pt body text with no bold option; every call in this class passes false, so ability
        /// names are always dimmed.
        /// </summary>
        private Label GetBodyLabel(string name, bool isPrimaryText = true)
        {
            var label = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, FontSize = 10, Text = name };

            if (!isPrimaryText)
            {
                label.TextColor = new Color(1, 1, 1, 0.8);
            }

            return label;
        }

        #endregion
    }
}

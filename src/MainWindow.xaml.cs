using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids;
using Infragistics.Windows.Editors;
using System.Windows.Data;
using System.Windows.Media;


namespace SelectedItemChangedOnComboColumn
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructors

        public MainWindow()
        {
            InitializeComponent();

            ManageRecipeStateResults = new List<Data>
            {
                new Data
                    {
                        RecipeKey = 1,
                        MandatoryCriteriaList =
                            "some some some some some some some ",
                        RecipeVersion = 1,
                        PreviousRecipeState = true,
                        CurrentRecipeState = "State 1"
                    },
                    new Data
                    {
                        RecipeKey = 1,
                        MandatoryCriteriaList =
                            "some some some some some some some ",
                        RecipeVersion = 2,
                        PreviousRecipeState = true,
                        CurrentRecipeState = "State 1"
                    },
                    new Data
                    {
                        RecipeKey = 1,
                        MandatoryCriteriaList =
                            "some some some some some some some ",
                        RecipeVersion = 3,
                        PreviousRecipeState = true,
                        CurrentRecipeState = "State 1"
                    },
                    new Data
                    {
                        RecipeKey = 2,
                        MandatoryCriteriaList =
                            "some soooooooooooooooooooooooooooooooooooooooooomeeeeeeee1  gdsgfdgfdgf gdgfdgfd dfdgfddg",
                        RecipeVersion = 2,
                        PreviousRecipeState = true,
                        CurrentRecipeState = "State 2"
                    }
            };

            // The grid binds its ItemsSource to this window's list, so the list must be filled
            // before DataContext is set, because the property raises no change notice.
            DataContext = this;

            // The columns are declared in XAML, so they already exist once InitializeComponent has
            // run; grouping by this column puts rows with the same criteria text together.
            var column = ManageRecipeStateGrid.Columns["MandatoryCriteriaList"] as Column;
			ManageRecipeStateGrid.GroupBySettings.GroupByColumns.Add(column);


        }

        #endregion

        #region Properties

        public List<Data> ManageRecipeStateResults
        {
            get { return _manageRecipeStateResults; }
            set { _manageRecipeStateResults = value; }
        }

        #endregion

        #region Events

        void ManageRecipeStateGrid_CellControlAttached(object sender, CellControlAttachedEventArgs e)
        {
			var textblock = GetChildFromType<ContentPresenter>(e.Cell.Control)?.Content as TextBlock;
			// Cells whose content is not a TextBlock, such as the checkbox and combo cells, and
			// cells with no ContentPresenter are left alone.
			if(textblock != null)
				textblock.TextWrapping = System.Windows.TextWrapping.Wrap;
        }

        void XamComboEditor_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var editor = (XamComboEditor)sender;
            var binding = BindingOperations.GetBindingExpression(editor, XamComboEditor.ValueProperty);
            if (binding == null)
                return;
            // The pick is not committed yet, so the row still holds its own state: hand it to the
            // row's converter first, then commit the pick so ConvertBack accepts or refuses it now,
            // and show what the row holds afterwards.
            binding.ParentBinding.Converter.Convert(((Data)editor.DataContext).CurrentRecipeState, typeof(object), null, System.Globalization.CultureInfo.CurrentCulture);
            binding.UpdateSource();
            binding.UpdateTarget();
        }

        /// <summary>
        /// Depth-first search of the visual tree; returns the first descendant of type T, or null
        /// when there is none.
        /// </summary>
        private T GetChildFromType<T>(DependencyObject parent)
						where T: DependencyObject
        {
            T dependencyObject = default(T);
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                if (VisualTreeHelper.GetChild(parent, i) is T)
                {
                    return VisualTreeHelper.GetChild(parent, i) as T;
                }

                // Recurse into each child in turn and stop at the first subtree that yields a
                // match.
                dependencyObject = GetChildFromType<T>(VisualTreeHelper.GetChild(parent, i));
                if (dependencyObject != null)
                {
                    break;
                }
            }
            return dependencyObject;
        }
        #endregion

        #region Variables
        private List<Data> _manageRecipeStateResults;
        #endregion
    }

    public class IsItemValidConverter : IValueConverter
    {
        private object lastSetValue = null;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Remember what the editor is now showing so ConvertBack can compare it with the
            // user's new choice.
            this.lastSetValue = value;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The rule depends on the value this converter last passed to the editor; the resource
            // is not shared, so each row's binding has its own instance, and the SelectedItemChanged
            // handler also makes that last Convert call with the picking row's own state.
            if (this.lastSetValue.Equals("State 1") && value.Equals("State 5"))
            {
                MessageBox.Show("State 5 is not valid when State 1 is selected!!!");
                // Returning the previous value writes it back to the row, so the refused state is
                // not stored.
                return lastSetValue;
            }
            else if (this.lastSetValue.Equals("State 2") && (value.Equals("State 4") || value.Equals("State 5")))
            {
                MessageBox.Show("State 4 and State 5 is not valid when State 2 is selected!!!");
                return lastSetValue;
            }
            return value;

        }
    }
}

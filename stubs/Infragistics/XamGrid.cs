// Stand-in for a third-party grid control that no package registry serves: only the members that
// src/ uses, built on WPF's own controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Grids")]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Controls.Grids
{
	/// <summary>
	/// Shows a header line with each column's Key, then one line of cells per item; items with the
	/// same value under the first group-by column are put together under a line with that value.
	/// </summary>
	public class XamGrid : ContentControl
	{
		#region Constructors

		public XamGrid()
		{
			_groupBySettings.GroupByColumns.CollectionChanged += (s, e) => Refresh();
		}

		#endregion

		#region Properties

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			"ItemsSource", typeof(IEnumerable), typeof(XamGrid),
			new PropertyMetadata((d, e) => ((XamGrid)d).Refresh()));

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		/// <summary>
		/// Only the columns in <see cref="Columns"/> are shown, whatever this says.
		/// </summary>
		public bool AutoGenerateColumns
		{
			get { return _autoGenerateColumns; }
			set { _autoGenerateColumns = value; }
		}

		public ColumnCollection Columns
		{
			get { return _columns; }
		}

		public GroupBySettings GroupBySettings
		{
			get { return _groupBySettings; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised once a cell's control is loaded in the window, so its template is applied.
		/// </summary>
		public event EventHandler<CellControlAttachedEventArgs> CellControlAttached;

		#endregion

		#region Methods

		private void Refresh()
		{
			var lines = new Grid();
			lines.RowDefinitions.Add(new RowDefinition());
			for (var i = 0; i < _columns.Count; i++)
			{
				lines.ColumnDefinitions.Add(new ColumnDefinition());
				AddToLastLine(lines, new TextBlock { Text = _columns[i].Key, FontWeight = FontWeights.Bold }, i, 1);
			}

			var items = ItemsSource == null ? new object[0] : ItemsSource.Cast<object>();
			var groupBy = _groupBySettings.GroupByColumns.FirstOrDefault();
			foreach (var group in items.GroupBy(item => groupBy == null ? null : item.GetType().GetProperty(groupBy.Key).GetValue(item, null)))
			{
				if (groupBy != null)
				{
					lines.RowDefinitions.Add(new RowDefinition());
					AddToLastLine(lines, new TextBlock { Text = Convert.ToString(group.Key), FontStyle = FontStyles.Italic }, 0, _columns.Count);
				}
				foreach (var item in group)
				{
					lines.RowDefinitions.Add(new RowDefinition());
					for (var i = 0; i < _columns.Count; i++)
						AddToLastLine(lines, CreateCellControl(_columns[i], item), i, 1);
				}
			}
			Content = new ScrollViewer { Content = lines };
		}

		private static void AddToLastLine(Grid lines, UIElement element, int column, int span)
		{
			Grid.SetRow(element, lines.RowDefinitions.Count - 1);
			Grid.SetColumn(element, column);
			Grid.SetColumnSpan(element, span);
			lines.Children.Add(element);
		}

		private ContentControl CreateCellControl(Column column, object item)
		{
			var control = new ContentControl { DataContext = item };
			column.Fill(control, item);
			RoutedEventHandler loaded = null;
			loaded = (s, e) =>
			{
				control.Loaded -= loaded;
				if (CellControlAttached != null)
					CellControlAttached(this, new CellControlAttachedEventArgs(new Cell(control)));
			};
			control.Loaded += loaded;
			return control;
		}

		#endregion

		#region Variables
		private bool _autoGenerateColumns;
		private readonly ColumnCollection _columns = new ColumnCollection();
		private readonly GroupBySettings _groupBySettings = new GroupBySettings();
		#endregion
	}

	public class ColumnCollection : List<Column>
	{
		public Column this[string key]
		{
			get { return Find(column => column.Key == key); }
		}
	}

	public class GroupBySettings
	{
		private readonly ObservableCollection<Column> _groupByColumns = new ObservableCollection<Column>();

		public ObservableCollection<Column> GroupByColumns
		{
			get { return _groupByColumns; }
		}
	}

	public class Cell
	{
		private readonly ContentControl _control;

		public Cell(ContentControl control)
		{
			_control = control;
		}

		public ContentControl Control
		{
			get { return _control; }
		}
	}

	public class CellControlAttachedEventArgs : EventArgs
	{
		private readonly Cell _cell;

		public CellControlAttachedEventArgs(Cell cell)
		{
			_cell = cell;
		}

		public Cell Cell
		{
			get { return _cell; }
		}
	}

	public abstract class Column
	{
		private string _key;

		/// <summary>
		/// The name of the item's property that the column shows.
		/// </summary>
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Puts the cell's content for the row's item into the cell's control.
		/// </summary>
		internal abstract void Fill(ContentControl control, object item);
	}

	public class TextColumn : Column
	{
		internal override void Fill(ContentControl control, object item)
		{
			var text = new TextBlock();
			text.SetBinding(TextBlock.TextProperty, Key);
			control.Content = text;
		}
	}

	public class CheckBoxColumn : Column
	{
		internal override void Fill(ContentControl control, object item)
		{
			var box = new CheckBox();
			box.SetBinding(CheckBox.IsCheckedProperty, Key);
			control.Content = box;
		}
	}

	public class TemplateColumn : Column
	{
		private DataTemplate _itemTemplate;

		public DataTemplate ItemTemplate
		{
			get { return _itemTemplate; }
			set { _itemTemplate = value; }
		}

		internal override void Fill(ContentControl control, object item)
		{
			control.Content = item;
			control.ContentTemplate = ItemTemplate;
		}
	}
}

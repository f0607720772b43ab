// Stand-in for a third-party combo editor that no package registry serves: only the members that
// src/ uses, built on WPF's own ComboBox.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Infragistics.Windows.Editors
{
	/// <summary>
	/// A ComboBox whose <see cref="Value"/> is the picked item's property named by <see cref="ValuePath"/>.
	/// </summary>
	public class XamComboEditor : ComboBox
	{
		#region Properties

		/// <summary>
		/// Setting it selects the item with that value, and a pick sets it. Like an editor's text, a
		/// binding on it updates its source on LostFocus by default.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof(object), typeof(XamComboEditor), new FrameworkPropertyMetadata(null,
				FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				(d, e) => ((XamComboEditor)d).SelectedValue = e.NewValue,
				null, false, UpdateSourceTrigger.LostFocus));

		public object Value
		{
			get { return GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string ValuePath
		{
			get { return SelectedValuePath; }
			set { SelectedValuePath = value; }
		}

		#endregion

		#region Events

		public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent(
			"SelectedItemChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>),
			typeof(XamComboEditor));

		/// <summary>
		/// Raised on each change of the selection, once <see cref="Value"/> holds the new item's value.
		/// </summary>
		public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged
		{
			add { AddHandler(SelectedItemChangedEvent, value); }
			remove { RemoveHandler(SelectedItemChangedEvent, value); }
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			SetCurrentValue(ValueProperty, SelectedValue);
			var oldItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
			RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldItem, SelectedItem, SelectedItemChangedEvent));
		}

		#endregion
	}
}

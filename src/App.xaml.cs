using System.Windows;

namespace SelectedItemChangedOnComboColumn
{
	public partial class App : Application
	{
	}
}

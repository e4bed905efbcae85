/*
 * Code-behind for a user control that only loads its XAML element tree.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsCheckMenuItemView : UserControl
	{
		public SettingsCheckMenuItemView()
		{
			InitializeComponent();
		}
	}
}

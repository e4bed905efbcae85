/*
 * User control code-behind that does nothing beyond building its XAML content.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsTestButtonMenuItemView : UserControl
	{
		public SettingsTestButtonMenuItemView()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for a user control whose constructor only builds its markup.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsFolderTextMenuItemView : UserControl
	{
		public SettingsFolderTextMenuItemView()
		{
			InitializeComponent();
		}
	}
}

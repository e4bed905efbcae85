/*
 * User control code-behind whose constructor only builds the control's markup-defined contents.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsCategoryView : UserControl
	{
		public SettingsCategoryView()
		{
			InitializeComponent();
		}
	}
}

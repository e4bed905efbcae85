/*
 * User control code-behind whose constructor only builds its markup-defined content.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class WalletsView : UserControl
	{
		public WalletsView()
		{
			InitializeComponent();
		}
	}
}

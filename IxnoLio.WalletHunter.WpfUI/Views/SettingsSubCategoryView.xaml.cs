/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsSubCategoryView : UserControl
	{
		public SettingsSubCategoryView()
		{
			InitializeComponent();
		}
	}
}

/*
 * User control code-behind whose constructor only builds the element tree declared in its markup.
 */
using System.Windows.Controls;
using IxnoLio.WalletHunter.WpfUI.ViewModels;

namespace IxnoLio.WalletHunter.WpfUI.Views;

public partial class SetupExistingLicenseView : UserControl
{
	public SetupExistingLicenseView()
	{
		InitializeComponent();
	}
}

/*
 * User control code-behind that only initializes its markup-defined element tree.
 */
using System.Windows.Controls;
using IxnoLio.WalletHunter.WpfUI.ViewModels;

namespace IxnoLio.WalletHunter.WpfUI.Views;

public partial class SetupEulaView : UserControl
{
	public SetupEulaView()
	{
		InitializeComponent();
	}
}

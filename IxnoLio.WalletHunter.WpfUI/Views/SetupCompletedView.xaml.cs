/*
 * Code-behind for a user control whose constructor does nothing but load its XAML content.
 */
using System.Windows.Controls;
using IxnoLio.WalletHunter.WpfUI.ViewModels;

namespace IxnoLio.WalletHunter.WpfUI.Views;

public partial class SetupCompletedView : UserControl
{
	public SetupCompletedView()
	{
		InitializeComponent();
	}
}

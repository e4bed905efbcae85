/*
 * Code-behind for a user control that only initializes its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views;

public partial class SetupWelcomeView : UserControl
{
	public SetupWelcomeView()
	{
		InitializeComponent();
	}
}

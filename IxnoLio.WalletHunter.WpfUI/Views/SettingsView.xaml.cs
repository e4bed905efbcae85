/*
 * User control code-behind whose constructor only builds its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views;

public partial class SettingsView : UserControl
{
	public SettingsView()
	{
		InitializeComponent();
	}
}

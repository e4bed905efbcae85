/*
 * Keeps a PasswordBox in step with the view model's Text by hand, because Password is not a
 * bindable dependency property: the text is copied in on load and copied back each time the box
 * loses focus.
 */
using System.Windows;
using System.Windows.Controls;
using IxnoLio.WalletHunter.WpfUI.ViewModels;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
	public partial class SettingsPasswordMenuItemView : UserControl
	{
		public SettingsPasswordMenuItemView()
		{
			InitializeComponent();
		}

		private void SettingsPasswordMenuItemView_Loaded(object sender, RoutedEventArgs e)
		{
			if (DataContext is not SettingsPasswordMenuItemViewModel vm) return;
			PwBox.Password = vm.Text;
			// Unhooked only after a successful copy, so a later Loaded retries if DataContext was
			// not yet set.
			Loaded -= SettingsPasswordMenuItemView_Loaded;
		}

		private void PasswordBox_LostFocus(object sender, RoutedEventArgs e)
		{
			if (DataContext is not SettingsPasswordMenuItemViewModel vm) return;
			vm.Text = ((PasswordBox)sender).Password;
		}
	}
}

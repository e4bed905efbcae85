/*
 * Code-behind for a separate window whose constructor only loads its XAML-declared content; it
 * adds no handlers and applies no style of its own.
 */
using System.Windows;
using System.Windows.Controls;
using IxnoLio.WalletHunter.WpfUI.ViewModels;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
    public partial class UsbHardwareWalletList : Window
    {
        public UsbHardwareWalletList()
        {
            InitializeComponent();
        }
    }
}

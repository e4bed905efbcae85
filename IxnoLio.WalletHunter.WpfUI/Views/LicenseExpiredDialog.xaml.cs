/*
 * Code-behind for a dialog window that only loads its XAML-declared content.
 */
using System.Windows;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
    public partial class LicenseExpiredDialog : Window
    {
        public LicenseExpiredDialog()
        {
            InitializeComponent();
        }
    }
}

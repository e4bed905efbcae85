/*
 * Builds the window's markup, then explicitly assigns the style keyed by the Window type, which
 * implicit styling skips for derived window classes.
 */
using System.Windows;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
    public partial class MainWindowView : Window
    {
        public MainWindowView()
        {
            InitializeComponent();
            this.Style = (Style)this.FindResource(typeof(Window));
        }
    }
}

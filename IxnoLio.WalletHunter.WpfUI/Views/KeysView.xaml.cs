/*
 * Code-behind for a user control whose constructor only builds its XAML-declared content.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
    public partial class KeysView : UserControl
    {
        public KeysView()
        {
            InitializeComponent();
        }

    }
}

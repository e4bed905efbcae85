/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxnoLio.WalletHunter.WpfUI.Views
{
    public partial class LoadingView : UserControl
    {
        public LoadingView()
        {
            InitializeComponent();
        }
    }
}

/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 1.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class BrowserViewModel : ScanScreenViewModelBase
    {
        public BrowserViewModel() : base(menuItemIndex: 1)
        {
        }
    }
}

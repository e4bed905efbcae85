/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 5.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class FullScanViewModel : ScanScreenViewModelBase
    {
        public FullScanViewModel() : base(menuItemIndex: 5)
        {
        }
    }
}

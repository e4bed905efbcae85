/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 3.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class SeedsViewModel : ScanScreenViewModelBase
    {
        public SeedsViewModel() : base(menuItemIndex: 3)
        {
        }
    }
}

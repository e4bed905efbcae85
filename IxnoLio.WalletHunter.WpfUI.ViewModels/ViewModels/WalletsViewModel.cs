/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 4.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class WalletsViewModel : ScanScreenViewModelBase
    {
        public WalletsViewModel() : base(menuItemIndex: 4)
        {
        }
    }
}

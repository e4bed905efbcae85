/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 2.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class KeysViewModel : ScanScreenViewModelBase
    {
        public KeysViewModel() : base(menuItemIndex: 2)
        {
        }
    }
}

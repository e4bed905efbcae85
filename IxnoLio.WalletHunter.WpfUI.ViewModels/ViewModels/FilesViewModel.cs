/*
 * A scanning screen that asks, when activated, to highlight sidebar entry 0.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class FilesViewModel : ScanScreenViewModelBase
    {
        public FilesViewModel() : base(menuItemIndex: 0)
        {
        }
    }
}

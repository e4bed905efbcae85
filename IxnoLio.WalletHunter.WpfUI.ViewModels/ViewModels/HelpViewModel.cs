/*
 * A non-scanning sidebar screen that asks to highlight entry 8 when activated.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class HelpViewModel : ScreenViewModelBase
    {
        public HelpViewModel() : base(menuItemIndex: 8)
        {
        }
    }
}

/*
 * A non-scanning sidebar screen that asks to highlight entry 9 when activated.
 */
namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public class SettingsViewModel : ScreenViewModelBase
    {
        public SettingsViewModel() : base(menuItemIndex: 9)
        {
        }
    }
}

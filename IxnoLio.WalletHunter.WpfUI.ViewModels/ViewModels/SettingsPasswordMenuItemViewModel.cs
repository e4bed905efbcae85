using CommunityToolkit.Mvvm.ComponentModel;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    /// <summary>
    /// A password row of the settings; SettingsPasswordMenuItemView copies Text in and out of its
    /// password box.
    /// </summary>
    public partial class SettingsPasswordMenuItemViewModel : ObservableObject
    {
        [ObservableProperty]
        private string _text = string.Empty;
    }
}

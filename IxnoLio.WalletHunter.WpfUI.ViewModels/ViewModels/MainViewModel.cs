/*
 * Drives the main window's side navigation. It loads the sidebar mode and theme from the ini file,
 * builds translated menu items bound to commands that switch the child screen, and writes mode
 * changes back. While a scan screen is active, its IsScanning changes are copied into
 * IsAnyScanRunning, which disables screen switching until the scan stops. SetMenuItemStateMessage
 * is handled only between ActivateAsync and DeactivateAsync, while the messenger registration
 * exists.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using IxnoLio.WalletHunter.WpfUI.Contracts;
using IxnoLio.WalletHunter.WpfUI.Themes;
using IxnoLio.WalletHunter.WpfUI.Utils;
using IxnoLio.WalletHunter.WpfUI.ValueObjects;
using MvvmDialogs;
using garlenex.I18n.Contracts;
using garlenex.Ini.Contracts;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    public partial class MainViewModel : HostScreenViewModelBase, IRecipient<SetMenuItemStateMessage>
    {
        /// <summary>
        /// Injected services: the ini file stores the sidebar and theme modes, and the translator
        /// supplies the menu labels.
        /// </summary>
        private IIniFile _iniFile;
        private ITranslator _translator;
        private IDialogService _dialogService;

        [ObservableProperty]
        private SidenavMode _sidenavMode;

        [ObservableProperty]
        private Theme _theme;

        [ObservableProperty]
        private string _caseName;

        [ObservableProperty]
        private ObservableCollection<MenuItemViewModel> _topMenuItems;

        [ObservableProperty]
        private ObservableCollection<MenuItemViewModel> _bottomMenuItems;

        [ObservableProperty]
        private ObservableCollection<MenuItemViewModel> _allMenuItems;

        /// <summary>
        /// Changing this raises PropertyChanged for IsNoScanRunning and makes the eight
        /// screen-switching commands re-query CanExecute, so they grey out while a scan runs.
        /// OpenExportsFolder, OpenWebsite and ToggleSidenav are not in the list and stay enabled.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(IsNoScanRunning))]
        [NotifyCanExecuteChangedFor(
            nameof(OpenFilesCommand),
            nameof(OpenBrowserCommand),
            nameof(OpenKeysCommand),
            nameof(OpenSeedsCommand),
            nameof(OpenWalletsCommand),
            nameof(OpenFullScanCommand),
            nameof(OpenHelpCommand),
            nameof(OpenSettingsCommand))]
        private bool _isAnyScanRunning;

        /// <summary>
        /// Gives the RelayCommand CanExecute checks a member that is true exactly when switching
        /// screens is allowed.
        /// </summary>
        public bool IsNoScanRunning => !IsAnyScanRunning;

        public MainViewModel(IIniFile iniFile, ITranslator translator, IDialogService dialogService)
        {
            _iniFile = iniFile;
            _translator = translator;
            _dialogService = dialogService;

            // The backing fields are assigned directly instead of through the generated
            // properties, so OnSidenavModeChanged and OnThemeChanged do not run and nothing is
            // written back during construction. Stored text that fails to parse as a SidenavMode
            // falls back to Expanded.
            if (Enum.TryParse(_iniFile.GetString("General", "SidenavMode", "Visible"), out SidenavMode iniSidenavMode))
            {
                _sidenavMode = iniSidenavMode;
            }
            else
            {
                _sidenavMode = SidenavMode.Expanded;
            }

            if (Enum.TryParse(_iniFile.GetString("General", "Theme", Theme.Light.ToString()), out Theme iniTheme))
            {
                _theme = iniTheme;
            }
            else
            {
                _theme = Theme.Light;
            }

            _caseName = "";

            // The last argument is true only for the two entries whose commands open Explorer or a
            // browser instead of switching the child screen.
            _topMenuItems = new ObservableCollection<MenuItemViewModel>()
            {
                new (_translator.Translate("Sidebar.Files"), "Solid_Copy", OpenFilesCommand, false),
                new (_translator.Translate("Sidebar.BrowserHistory"), "Solid_ClockRotateLeft", OpenBrowserCommand, false),
                new (_translator.Translate("Sidebar.Keys"), "Solid_Key", OpenKeysCommand, false),
                new (_translator.Translate("Sidebar.Seeds"), "Solid_Seedling", OpenSeedsCommand, false),
                new (_translator.Translate("Sidebar.HardwareWallets"), "Solid_HardDrive", OpenWalletsCommand, false),
                new (_translator.Translate("Sidebar.FullScan"), "Solid_Fingerprint", OpenFullScanCommand, false),
                new (_translator.Translate("Sidebar.OpenExportsFolder"), "Solid_Folder", OpenExportsFolderCommand, true),
                new (_translator.Translate("Sidebar.BuyProVersion"), "Solid_Unlock", OpenWebsiteCommand, true)
            };

            _bottomMenuItems = new ObservableCollection<MenuItemViewModel>()
            {
                new (_translator.Translate("Sidebar.Help"), "Solid_Question", OpenHelpCommand, false),
                new (_translator.Translate("Sidebar.Settings"), "Solid_Gear", OpenSettingsCommand, false),
            };

            // The top items come first, then the bottom items, and SetMenuItemStateMessage.Index
            // counts in this combined order: 0 is Files, 7 is the last top entry, 8 is Help and 9
            // is Settings.
            ObservableCollection<MenuItemViewModel> allMenuItems = new ObservableCollection<MenuItemViewModel>();

            foreach (MenuItemViewModel menuItemVm in TopMenuItems)
            {
                allMenuItems.Add(menuItemVm);
            }

            foreach (MenuItemViewModel menuItemVm in BottomMenuItems)
            {
                allMenuItems.Add(menuItemVm);
            }

            _allMenuItems = allMenuItems;
        }

        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            // RegisterAll subscribes this instance for every IRecipient interface it implements,
            // and DeactivateAsync removes the subscription.
            WeakReferenceMessenger.Default.RegisterAll(this);
            // Highlights Files because the next line opens FilesViewModel as the first screen.
            TopMenuItems[0].IsActive = true;
            await SwitchScreenAsync<FilesViewModel>();
        }

        public override async Task DeactivateAsync()
        {
            await base.DeactivateAsync();
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        public override async Task BeforeActivateChildAsync(IScreen screen)
        {
            await base.BeforeActivateChildAsync(screen);

            // Only scan screens are watched. BeforeDeactivateChildAsync removes the handler, so a
            // screen that is activated again later does not get a second subscription.
            if (screen is IScanViewModel scanVm)
            {
                scanVm.PropertyChanged += ScanVm_PropertyChanged;
            }
        }

        private void ScanVm_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // IsAnyScanRunning takes the value from whichever scan screen last reported a change.
            // For example, a scan starting sets it to true and disables navigation, and the same
            // scan finishing sets it back to false.
            if (sender is IScanViewModel scanVm && e.PropertyName == nameof(IScanViewModel.IsScanning))
            {
                IsAnyScanRunning = scanVm.IsScanning;
            }
        }


        public override async Task BeforeDeactivateChildAsync(IScreen screen)
        {
            await base.BeforeDeactivateChildAsync(screen);

            if (screen is IScanViewModel scanVm)
            {
                scanVm.PropertyChanged -= ScanVm_PropertyChanged;
            }
        }

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenFilesAsync() => await SwitchScreenAsync<FilesViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenBrowserAsync() => await SwitchScreenAsync<BrowserViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenKeysAsync() => await SwitchScreenAsync<KeysViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenSeedsAsync() => await SwitchScreenAsync<SeedsViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenWalletsAsync() => await SwitchScreenAsync<WalletsViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenFullScanAsync() => await SwitchScreenAsync<FullScanViewModel>();

        [RelayCommand]
        public void OpenExportsFolder()
        {
            // Resolves _Exports next to the application's base directory rather than the working
            // directory, and passes it to Explorer without checking that the folder exists.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_Exports");
            Process.Start("explorer.exe", path);
        }

        [RelayCommand]
        public void OpenWebsite() => BrowserUtils.OpenUrl("http://product-site.example");

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenHelp() => await SwitchScreenAsync<HelpViewModel>();

        [RelayCommand(CanExecute = nameof(IsNoScanRunning))]
        public async Task OpenSettings() => await SwitchScreenAsync<SettingsViewModel>();

        [RelayCommand]
        public void ToggleSidenav(MenuItemViewModel menuItemVm)
        {
            // Cycles Expanded to Compact, Compact to Collapsed and Collapsed back to Expanded, and
            // leaves any other value unchanged. Each assignment runs OnSidenavModeChanged, which
            // saves the new mode.
            switch (SidenavMode)
            {
                case SidenavMode.Expanded:
                    SidenavMode = SidenavMode.Compact;
                    break;
                case SidenavMode.Compact:
                    SidenavMode = SidenavMode.Collapsed;
                    break;
                case SidenavMode.Collapsed:
                    SidenavMode = SidenavMode.Expanded;
                    break;
            }
        }

        /// <summary>
        /// These generated hooks run after the property changes and save the value under the
        /// General section, so the constructor restores it on the next start.
        /// </summary>
        partial void OnSidenavModeChanged(SidenavMode value) => _iniFile.SetString("General", "SidenavMode", $"{value}");

        partial void OnThemeChanged(Theme value) => _iniFile.SetString("General", "Theme", $"{value}");

        public void Receive(SetMenuItemStateMessage message)
        {
            // Every item is cleared first so that at most one entry stays highlighted. A message
            // with IsActive set to false therefore leaves no entry active.
            foreach (MenuItemViewModel item in AllMenuItems)
            {
                item.IsActive = false;
            }

            // An index outside 0 to 9 gives null. The items are still cleared above, so nothing
            // ends up highlighted.
            MenuItemViewModel? menuItemVm = AllMenuItems.ElementAtOrDefault(message.Index);
            if (menuItemVm is null) { return; }
            menuItemVm.IsActive = message.IsActive;
        }
    }
}

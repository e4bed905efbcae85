/*
 * Tests the main view model's sidebar entries, its scan lock, the sidenav toggle and the theme
 * setting. The tests run against a temporary folder that holds a generated language file and a
 * settings INI. Every test builds view models through Create, which optionally writes INI text,
 * loads the file again and records the view model. Dispose deactivates each recorded view model
 * before the folder is deleted. The INI file loaded last stays in a field, so tests can read what
 * the view model stored.
 */
using CommunityToolkit.Mvvm.Messaging;
using garlenex.I18n;
using garlenex.Ini.Contracts;
using garlenex.Ini.Models;
using IxnoLio.WalletHunter.WpfUI.Themes;
using IxnoLio.WalletHunter.WpfUI.ValueObjects;
using IxnoLio.WalletHunter.WpfUI.ViewModels;
using MvvmDialogs;

namespace Tests;

/// <summary>
/// All through one class, so that no two main view models share the messenger at once.
/// </summary>
public sealed class MainViewModelTests : IDisposable
{
    /// <summary>
    /// The order matches AllMenuItems: eight top entries, then Help and Settings at the bottom.
    /// This is why index 2 means Keys and index 9 means Settings in the highlight checks.
    /// </summary>
    private static readonly string[] Keys =
    {
        "Files", "BrowserHistory", "Keys", "Seeds", "HardwareWallets", "FullScan", "OpenExportsFolder",
        "BuyProVersion", "Help", "Settings"
    };

    private readonly string _folder = Directory.CreateTempSubdirectory("wallethunter-tests-").FullName;
    private readonly List<MainViewModel> _viewModels = new();
    private readonly Translator _translator;
    private IIniFile? _iniFile;

    public MainViewModelTests()
    {
        string langPath = Path.Combine(_folder, "en.lang");
        File.WriteAllLines(langPath, Keys.Select(key => $"Sidebar.{key}=T-{key}"));
        _translator = new Translator(langPath);
    }

    public void Dispose()
    {
        foreach (MainViewModel vm in _viewModels)
        {
            // Dispose cannot await, so it blocks on each deactivation.
            vm.DeactivateAsync().GetAwaiter().GetResult();
        }

        Directory.Delete(_folder, recursive: true);
    }

    private string IniPath => Path.Combine(_folder, "settings.ini");

    private static string General(string line) => $"[General]{Environment.NewLine}{line}";

    /// <summary>
    /// With null text the file already on disk is loaded again, so a later Create sees what an
    /// earlier view model saved.
    /// </summary>
    private MainViewModel Create(string? iniText = null)
    {
        if (iniText is not null)
        {
            File.WriteAllText(IniPath, iniText);
        }

        // Replaced on every call, so the field refers to the settings of the most recently created
        // view model.
        _iniFile = new IniFile(IniPath).Load();
        var vm = new MainViewModel(_iniFile, _translator, new DialogService());
        _viewModels.Add(vm);
        return vm;
    }

    /// <summary>
    /// Yields the positions of active entries, for example {2} after Keys is opened.
    /// </summary>
    private static int[] Highlighted(MainViewModel vm) =>
        vm.AllMenuItems.Select((item, index) => (item, index)).Where(x => x.item.IsActive).Select(x => x.index).ToArray();

    [Fact]
    public async Task Sidebar_TranslatedEntries_SwitchScreenAndHighlightOne()
    {
        MainViewModel vm = Create();

        Assert.Equal(8, vm.TopMenuItems.Count);
        Assert.Equal(2, vm.BottomMenuItems.Count);
        Assert.Equal(Keys.Select(key => $"T-{key}"), vm.AllMenuItems.Select(item => item.Title));

        await vm.ActivateAsync();
        Assert.IsType<FilesViewModel>(vm.ActiveScreen);
        Assert.Equal(new[] { 0 }, Highlighted(vm));

        await vm.OpenKeysCommand.ExecuteAsync(null);
        Assert.IsType<KeysViewModel>(vm.ActiveScreen);
        Assert.Equal(new[] { 2 }, Highlighted(vm));

        await vm.OpenSettingsCommand.ExecuteAsync(null);
        Assert.IsType<SettingsViewModel>(vm.ActiveScreen);
        Assert.Equal(new[] { 9 }, Highlighted(vm));

        // Index 10 is one past the last of the ten entries, and the message is expected to leave
        // no entry highlighted.
        WeakReferenceMessenger.Default.Send(new SetMenuItemStateMessage(10, true));
        Assert.Empty(Highlighted(vm));
    }

    [Fact]
    public async Task Sidebar_ScreenEntriesDisabledWhileShownScanScreenScans()
    {
        MainViewModel vm = Create();
        await vm.ActivateAsync();
        var files = (FilesViewModel)vm.ActiveScreen!;
        var requeried = new List<int>();
        for (int index = 0; index < vm.AllMenuItems.Count; index++)
        {
            // A copy is needed because all iterations of a for loop share one loop variable, and
            // each handler must record its own index.
            int itemIndex = index;
            vm.AllMenuItems[index].Command.CanExecuteChanged += (_, _) => requeried.Add(itemIndex);
        }

        files.IsScanning = true;
        Assert.True(vm.IsAnyScanRunning);
        // Every screen entry, Help and Settings included, tells the view to query it again.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 8, 9 }, requeried.Order());
        // Only the two entries that open something outside the program stay enabled.
        Assert.Equal(
            new[] { false, false, false, false, false, false, true, true, false, false },
            vm.AllMenuItems.Select(item => item.Command.CanExecute(null)));

        files.IsScanning = false;
        Assert.All(vm.AllMenuItems, item => Assert.True(item.Command.CanExecute(null)));

        // A screen no longer shown does not change the flag.
        await vm.OpenHelpCommand.ExecuteAsync(null);
        // Files is no longer the shown screen after Help opens, so its scanning should not set the
        // flag.
        files.IsScanning = true;
        Assert.False(vm.IsAnyScanRunning);
    }

    [Fact]
    public void SidenavToggle_CyclesStoresEachStepAndStandsAcrossRuns()
    {
        MainViewModel vm = Create();
        var storedModes = new List<string>();

        // The view model starts in Expanded, and three toggles go through Compact and Collapsed
        // back to Expanded.
        for (int step = 0; step < 3; step++)
        {
            vm.ToggleSidenavCommand.Execute(null);
            storedModes.Add(_iniFile!.GetString("General", "SidenavMode"));
        }

        Assert.Equal(new[] { "Compact", "Collapsed", "Expanded" }, storedModes);
        // The fourth toggle leaves Compact, and Save writes it to disk for the next Create to
        // read.
        vm.ToggleSidenavCommand.Execute(null);
        _iniFile!.Save();

        Assert.Equal(SidenavMode.Compact, Create().SidenavMode);
        // An unrecognised mode name falls back to Expanded.
        Assert.Equal(SidenavMode.Expanded, Create(General("SidenavMode=Hidden")).SidenavMode);
    }

    [Fact]
    public void Theme_ReadFromAndWrittenToSettings()
    {
        // An unrecognised theme name falls back to Light.
        Assert.Equal(Theme.Light, Create(General("Theme=Purple")).Theme);
        MainViewModel vm = Create(General("Theme=Dark"));
        Assert.Equal(Theme.Dark, vm.Theme);

        vm.Theme = Theme.Light;
        // Setting Theme writes to the INI right away, with no Save call.
        Assert.Equal("Light", _iniFile!.GetString("General", "Theme"));
    }
}

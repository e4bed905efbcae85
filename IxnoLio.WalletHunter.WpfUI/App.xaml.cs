using System.IO;
using System.Windows;
using garlenex.I18n;
using garlenex.Ini.Contracts;
using garlenex.Ini.Models;
using IxnoLio.WalletHunter.WpfUI.ViewModels;
using IxnoLio.WalletHunter.WpfUI.Views;
using MvvmDialogs;

namespace IxnoLio.WalletHunter.WpfUI
{
    public partial class App : Application
    {
        private IIniFile? _iniFile;

        /// <summary>
        /// Loads settings.ini, shows the main window over MainViewModel and opens its first screen.
        /// </summary>
        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            _iniFile = IniFile.Current.Load();
            var translator = new Translator(Path.Combine(AppContext.BaseDirectory, "Languages", "en.lang"));
            var mainViewModel = new MainViewModel(_iniFile, translator, new DialogService());

            new MainWindowView { DataContext = mainViewModel }.Show();
            await mainViewModel.ActivateAsync();
        }

        /// <summary>
        /// Saves the settings, so the sidenav mode and theme stand on the next start.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            _iniFile?.Save();
            base.OnExit(e);
        }
    }
}

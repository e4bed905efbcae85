using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    /// <summary>
    /// One sidebar entry. IsExternal is true for an entry that opens something outside the program
    /// rather than a screen.
    /// </summary>
    public partial class MenuItemViewModel : ObservableObject
    {
        public string Title { get; }

        public string IconName { get; }

        public ICommand Command { get; }

        public bool IsExternal { get; }

        [ObservableProperty]
        private bool _isActive;

        public MenuItemViewModel(string title, string iconName, ICommand command, bool isExternal)
        {
            Title = title;
            IconName = iconName;
            Command = command;
            IsExternal = isExternal;
        }
    }
}

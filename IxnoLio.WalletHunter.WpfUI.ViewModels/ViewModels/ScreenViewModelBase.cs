using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using IxnoLio.WalletHunter.WpfUI.Contracts;
using IxnoLio.WalletHunter.WpfUI.ValueObjects;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    /// <summary>
    /// A screen opened from the sidebar. When activated it asks for its own sidebar entry, at
    /// menuItemIndex of MainViewModel.AllMenuItems, to be the one highlighted.
    /// </summary>
    public abstract class ScreenViewModelBase : ObservableObject, IScreen
    {
        private readonly int _menuItemIndex;

        protected ScreenViewModelBase(int menuItemIndex)
        {
            _menuItemIndex = menuItemIndex;
        }

        public virtual Task ActivateAsync()
        {
            WeakReferenceMessenger.Default.Send(new SetMenuItemStateMessage(_menuItemIndex, true));
            return Task.CompletedTask;
        }

        public virtual Task DeactivateAsync() => Task.CompletedTask;
    }
}

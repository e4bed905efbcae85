using CommunityToolkit.Mvvm.ComponentModel;
using IxnoLio.WalletHunter.WpfUI.Contracts;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    /// <summary>
    /// A screen that shows one child screen at a time in ActiveScreen.
    /// </summary>
    public abstract partial class HostScreenViewModelBase : ObservableObject, IScreen
    {
        [ObservableProperty]
        private IScreen? _activeScreen;

        public virtual Task ActivateAsync() => Task.CompletedTask;

        /// <summary>
        /// Leaving the host leaves the child it shows, which stays shown for the next activation.
        /// </summary>
        public virtual Task DeactivateAsync() => LeaveActiveScreenAsync();

        public virtual Task BeforeActivateChildAsync(IScreen screen) => Task.CompletedTask;

        public virtual Task BeforeDeactivateChildAsync(IScreen screen) => Task.CompletedTask;

        /// <summary>
        /// Leaves the shown screen, then creates a new T, shows it and activates it.
        /// </summary>
        public async Task SwitchScreenAsync<T>() where T : IScreen, new()
        {
            await LeaveActiveScreenAsync();

            T screen = new T();
            await BeforeActivateChildAsync(screen);
            ActiveScreen = screen;
            await screen.ActivateAsync();
        }

        /// <summary>
        /// Deactivates the shown screen, if any, after its hook.
        /// </summary>
        private async Task LeaveActiveScreenAsync()
        {
            if (ActiveScreen is not null)
            {
                await BeforeDeactivateChildAsync(ActiveScreen);
                await ActiveScreen.DeactivateAsync();
            }
        }
    }
}

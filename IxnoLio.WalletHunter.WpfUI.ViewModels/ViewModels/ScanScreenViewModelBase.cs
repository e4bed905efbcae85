using CommunityToolkit.Mvvm.ComponentModel;
using IxnoLio.WalletHunter.WpfUI.Contracts;

namespace IxnoLio.WalletHunter.WpfUI.ViewModels
{
    /// <summary>
    /// A sidebar screen that scans; while IsScanning is true the main view model disables the
    /// screen entries.
    /// </summary>
    public abstract partial class ScanScreenViewModelBase : ScreenViewModelBase, IScanViewModel
    {
        [ObservableProperty]
        private bool _isScanning;

        protected ScanScreenViewModelBase(int menuItemIndex) : base(menuItemIndex)
        {
        }
    }
}

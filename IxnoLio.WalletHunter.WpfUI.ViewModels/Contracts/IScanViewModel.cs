using System.ComponentModel;

namespace IxnoLio.WalletHunter.WpfUI.Contracts
{
    /// <summary>
    /// A screen that runs a scan and raises PropertyChanged when IsScanning changes.
    /// </summary>
    public interface IScanViewModel : IScreen, INotifyPropertyChanged
    {
        bool IsScanning { get; }
    }
}

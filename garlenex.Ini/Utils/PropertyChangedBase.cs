/*
 * Raises PropertyChanged for derived classes. When no name is passed, CallerMemberName supplies
 * the calling member's name. With no subscribers, nothing happens.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace garlenex.Ini.Utils;

[SuppressMessage(
    "Usage",
    "CA1030:Используйте события там, где это необходимо"
)]
public abstract class PropertyChangedBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void NotifyOfPropertyChange(
        [CallerMemberName] string? propertyName = null
    )
    {
        PropertyChanged?.Invoke(
            this,
            new PropertyChangedEventArgs(propertyName)
        );
    }
}

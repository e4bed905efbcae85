namespace IxnoLio.WalletHunter.WpfUI.ValueObjects
{
    /// <summary>
    /// Asks the main view model to highlight the sidebar entry at Index of AllMenuItems.
    /// </summary>
    public record SetMenuItemStateMessage(int Index, bool IsActive);
}

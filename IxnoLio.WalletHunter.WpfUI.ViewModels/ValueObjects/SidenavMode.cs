namespace IxnoLio.WalletHunter.WpfUI.ValueObjects
{
    /// <summary>
    /// How much of the sidebar is shown: titles and icons, icons only, or nothing.
    /// </summary>
    public enum SidenavMode
    {
        Expanded,
        Compact,
        Collapsed
    }
}

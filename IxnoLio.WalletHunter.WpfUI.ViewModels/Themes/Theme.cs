/*
 * Names the two themes the interface can use: light and dark.
 */
namespace IxnoLio.WalletHunter.WpfUI.Themes
{
    public enum Theme
    {
        Light,
        Dark
    }
}

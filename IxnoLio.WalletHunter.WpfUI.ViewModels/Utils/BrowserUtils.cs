using System.Diagnostics;

namespace IxnoLio.WalletHunter.WpfUI.Utils
{
    public static class BrowserUtils
    {
        /// <summary>
        /// Opens the address in the system's default browser through the shell.
        /// </summary>
        public static void OpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}

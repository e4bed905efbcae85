namespace IxnoLio.WalletHunter.WpfUI.Contracts
{
    /// <summary>
    /// A screen that a host shows one at a time, told when it is shown and when it is left.
    /// </summary>
    public interface IScreen
    {
        Task ActivateAsync();

        Task DeactivateAsync();
    }
}

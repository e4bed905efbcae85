namespace garlenex.Ini.Contracts
{
    /// <summary> Mail section interface </summary>
    public interface IMailSection {
        /// <summary> The key to the host entry </summary>
        string HostKey { get; set; }
        /// <summary> The key to the port entry </summary>
        string PortKey { get; set; }
        /// <summary> The key to the user entry </summary>
        string UserKey { get; set; }
        /// <summary> The key to the password entry </summary>
        string PasswordKey { get; set; }
        /// <summary> The key to the sender entry </summary>
        string SenderKey { get; set; }
        /// <summary> The key to the use ssl entry </summary>
        string UseSslKey { get; set; }

        /// <summary>
        /// Each property reads or writes the entry named by the matching key property above.
        /// </summary>
        string Host { get; set; }
        int Port { get; set; }
        string User { get; set; }
        string Password { get; set; }
        string Sender { get; set; }
        /// <summary>
        /// Stored as a boolean entry under UseSslKey.
        /// </summary>
        bool UseSsl { get; set; }
    }
}

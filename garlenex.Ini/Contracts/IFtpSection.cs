namespace garlenex.Ini.Contracts
{
    /// <summary> Ftp section interface </summary>
    public interface IFtpSection {
        /// <summary> The key to the host entry </summary>
        string HostKey { get; set; }
        /// <summary> The key to the port entry </summary>
        string PortKey { get; set; }
        /// <summary> The key to the path entry </summary>
        string PathKey { get; set; }

        /// <summary> The key to the user entry </summary>
        string UserKey { get; set; }
        /// <summary> The key to the password entry </summary>
        string PasswordKey { get; set; }

        /// <summary>
        /// Typed views over the entries stored under HostKey, PortKey, PathKey, UserKey and
        /// PasswordKey; changing a key changes which entry each of these reads.
        /// </summary>
        string Host { get; set; }
        int Port { get; set; }
        string Path { get; set; }
        string User { get; set; }
        string Password { get; set; }
    }
}

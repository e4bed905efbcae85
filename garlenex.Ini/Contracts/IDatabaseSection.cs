namespace garlenex.Ini.Contracts {
    /// <summary> Database section interface </summary>
    public interface IDatabaseSection {
        /// <summary> The key to the host entry </summary>
        string HostKey { get; set; }
        /// <summary> The key to the port entry </summary>
        string PortKey { get; set; }
        /// <summary> The key to the database entry </summary>
        string DatabaseKey { get; set; }
        /// <summary> The key to the user entry </summary>
        string UserKey { get; set; }
        /// <summary> The key to the password entry </summary>
        string PasswordKey { get; set; }

        /// <summary> The database hosts domain/ip </summary>
        string Host { get; set; }
        /// <summary> the database hosts port </summary>
        int Port { get; set; }
        /// <summary> The database name </summary>
        string Database { get; set; }
        /// <summary> The database username </summary>
        string User { get; set; }
        /// <summary> The database password </summary>
        string Password { get; set; }
    }
}

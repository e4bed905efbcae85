namespace garlenex.Ini.Contracts
{
    /// <summary> Ini login section interface </summary>
    public interface ILoginSection
    {
        /// <summary> The key to the user entry </summary>
        string UserKey { get; set; }
        /// <summary> The key to the password entry </summary>
        string PasswordKey { get; set; }

        /// <summary> The username </summary>
        string User { get; set; }
        /// <summary> The password </summary>
        string Password { get; set; }
    }
}

using garlenex.Encryption;

namespace garlenex.Ini.Contracts
{
    /// <summary>
    /// Shared by entries, sections and whole files so each can carry an optional encryptor for its
    /// values.
    /// </summary>
    public interface IOptionallyEncryptorAware
    {
        /// <summary>
        /// The IEncryptor to be used to encrypt/decrypt/hash this value
        /// </summary>
        IEncryptor Encryptor {  get; set;}

        /// <summary>
        /// returns true if the Encryptor property is set
        /// </summary>
        bool HasEncryptor { get; }
    }
}

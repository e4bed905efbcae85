using System.Text;
using System.Threading.Tasks;

using garlenex.Ini.InterfaceHelpers.Ini;
using garlenex.Ini.Models;

namespace garlenex.Ini.Contracts
{
    /// <summary>
    /// IIni bound to a file path and encoding; the section helpers and WithLineTerminator are
    /// redeclared so fluent chains keep the IIniFile type.
    /// </summary>
    public interface IIniFile : IIni
    {
        /// <summary>
        /// The target file path to write the contents to
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// The encoding to use when reading / writing the file
        /// </summary>
        Encoding Encoding { get; set; }

        /// <summary>
        /// Shadows the IIni version; callers holding an IIni reference get the IIni return type
        /// instead.
        /// </summary>
        new IIniFile WithLoginSection (
            string sectionName = LoginSection.DefaultSectionName,
            string userKey = LoginSection.DefaultUserKey,
            string passwordKey = LoginSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Same parameters as the IIni version, narrowed to return IIniFile.
        /// </summary>
        new IIniFile WithDatabaseSection (
            string sectionName = DatabaseSection.DefaultSectionName,
            string hostKey =  DatabaseSection.DefaultHostKey,
            string portKey =  DatabaseSection.DefaultPortKey,
            string databaseKey =  DatabaseSection.DefaultDatabaseKey,
            string userKey = DatabaseSection.DefaultUserKey,
            string passwordKey = DatabaseSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Redeclared so that an FTP section can be added while keeping the file-bound type.
        /// </summary>
        new IIniFile WithFtpSection (
            string sectionName = FtpSection.DefaultSectionName,
            string hostKey = FtpSection.DefaultHostKey,
            string portKey = FtpSection.DefaultPortKey,
            string pathKey = FtpSection.DefaultPathKey,
            string userKey = FtpSection.DefaultUserKey,
            string passwordKey = FtpSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Redeclared with the same keys as IIni.WithMailSection but returning IIniFile.
        /// </summary>
        new IIniFile WithMailSection (
            string sectionName = MailSection.DefaultSectionName,
            string hostKey = MailSection.DefaultHostKey,
            string portKey = MailSection.DefaultPortKey,
            string userKey = MailSection.DefaultUserKey,
            string passwordKey = MailSection.DefaultPasswordKey,
            string senderKey = MailSection.DefaultSenderKey,
            string useSslKey = MailSection.DefaultUseSslKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Sets the target file path to write the contents to
        /// </summary>
        /// <param name="filePath">The target file path to write the contents to</param>
        IIniFile WithFilePath(string filePath);

        /// <summary>
        /// Sets the encoding to use when reading / writing the file
        /// </summary>
        /// <param name="encoding">The encoding to use when reading / writing the file</param>
        IIniFile WithEncoding(Encoding encoding);

        /// <summary>
        /// Sets the sequence of character(s) to use as line ending(s)
        /// </summary>
        /// <param name="lineTerminator">The sequence of character(s) to use</param>
        new IIniFile WithLineTerminator(string lineTerminator);

        /// <summary>
        /// Loads the file contents and overwrites the current information
        /// </summary>
        /// <param name="strict">set to true if the load should fail if the file does not exist</param>
        new IIniFile Load(bool strict = false);

        /// <summary>
        /// Loads the file contents async and overwrites the current information
        /// </summary>
        /// <param name="strict">set to true if the load should fail if the file does not exist</param>
        Task<IIniFile> LoadAsync(bool strict = false);

        /// <summary>
        /// Saves the contents to the file
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the contents to the file async
        /// </summary>
        Task SaveAsync();
    }
}

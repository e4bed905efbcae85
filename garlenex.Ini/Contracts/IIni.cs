using System.Collections.Generic;

using garlenex.Ini.InterfaceHelpers.Ini;
using garlenex.Ini.Models;

namespace garlenex.Ini.Contracts
{
    /// <summary>
    /// The whole in-memory settings model; the getters and setters address a value by section name
    /// and key together, and enumerating it yields the sections.
    /// </summary>
    public interface IIni : IStringGetterSetter, IBoolGetterSetter, IByteGetterSetter, IShortGetterSetter, IIntGetterSetter, ILongGetterSetter, IFloatGetterSetter, IDoubleGetterSetter, IDecimalGetterSetter, IDateTimeGetterSetter, IOptionallyEncryptorAware, System.ICloneable, IEnumerable<ISection>
    {
        /// <summary>
        /// A sequence of characters used as line endings
        /// </summary>
        string LineTerminator { get; set; }

        /// <summary>
        /// Enumerate all section names
        /// </summary>
        IEnumerable<string> SectionNames { get; }

        /// <summary>
        /// Enumerate all sections
        /// </summary>
        IEnumerable<ISection> Sections { get; }

        /// <summary>
        /// Gets the section with the specified name, if present
        /// </summary>
        ISection this [string key] { get; }

        /// <summary>
        /// Sets the LineTerminator string
        /// </summary>
        /// <param name="lineTerminator">A string used to terminate lines</param>
        IIni WithLineTerminator(string lineTerminator);

        /// <summary>
        /// Checks for the existance of a section
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns>true if the section exists</returns>
        bool HasSection(string name);

        /// <summary>
        /// Checks for the existance of an entry in a section section
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The name of the entry in the section</param>
        /// <returns>true if the entry exists in the section</returns>
        bool HasEntry(string section, string key);

        /// <summary>
        /// Adds a new section
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns>This</returns>
        IIni AddSection(string name);
        
        /// <summary>
        /// Adds a new section
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <param name="registerEntriesFn">An action that allows to insert entries alongside the section</param>
        /// <returns>This</returns>
        IIni AddSection(string name, System.Action<ISection> registerEntriesFn = null);
        
        /// <summary>
        /// Adds a new section
        /// </summary>
        /// <param name="section">The section to add</param>
        /// <returns>This</returns>
        IIni AddSection(ISection section);
        
        /// <summary>
        /// Adds a new section
        /// </summary>
        /// <param name="section">The section to add</param>
        /// <param name="registerEntriesFn">An action that allows to insert entries alongside the section</param>
        /// <returns>This</returns>
        IIni AddSection(ISection section, System.Action<ISection> registerEntriesFn = null);

        /// <summary>
        /// Tries to add a new section
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns>true if the section was added</returns>
        bool TryAddSection(string name);

        /// <summary>
        /// Tries to add a new section
        /// </summary>
        /// <param name="section">The section to add</param>
        /// <returns>true if the section was added</returns>
        bool TryAddSection(ISection section);

        /// <summary>
        /// Gets a section by name
        /// </summary>
        /// <param name="name">The name of the section</param>
        ISection GetSection(string name);
        
        /// <summary>
        /// Tries to find a section by name
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <param name="section">The section variable to write the result into</param>
        /// <returns>true if the section has been found</returns>
        bool TryGetSection(string name, out ISection section);

        /// <summary>
        /// Removes a section by name
        /// </summary>
        /// <param name="name">The name of the section</param>
        void RemoveSection(string name);

        /// <summary>
        /// Tries to remove a section by name
        /// </summary>
        /// <param name="name">The name of the section</param>
        /// <returns>true if the section existed</returns>
        bool TryRemoveSection(string name);

        /// <summary>
        /// Converts this into a IIniFile instance
        /// </summary>
        /// <param name="filePath">The target file path to write the contents to</param>
        IIniFile ToFile(string filePath = IniFile.DefaultConfigFileName);

        /// <summary>
        /// (Re)Loads the contents of the text into the Ini set
        /// </summary>
        /// <param name="text">The text to load</param>
        IIni Load(string text);

        /// <summary>
        /// Adds a login section with the given keys and returns this for chaining; the encryptor is
        /// applied only to the password entry.
        /// </summary>
        IIni WithLoginSection (
            string sectionName = LoginSection.DefaultSectionName,
            string userKey = LoginSection.DefaultUserKey,
            string passwordKey = LoginSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Adds a database section whose entries are seeded with defaults under the given keys.
        /// </summary>
        IIni WithDatabaseSection (
            string sectionName = DatabaseSection.DefaultSectionName,
            string hostKey =  DatabaseSection.DefaultHostKey,
            string portKey =  DatabaseSection.DefaultPortKey,
            string databaseKey =  DatabaseSection.DefaultDatabaseKey,
            string userKey = DatabaseSection.DefaultUserKey,
            string passwordKey = DatabaseSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );

        /// <summary>
        /// Adds an FTP section with host, port, path, user and password entries under the given key
        /// names.
        /// </summary>
        IIni WithFtpSection (
            string sectionName = FtpSection.DefaultSectionName,
            string hostKey = FtpSection.DefaultHostKey,
            string portKey = FtpSection.DefaultPortKey,
            string pathKey = FtpSection.DefaultPathKey,
            string userKey = FtpSection.DefaultUserKey,
            string passwordKey = FtpSection.DefaultPasswordKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );
        
        /// <summary>
        /// Adds a mail section; its port and ssl entries hold typed values while the others are
        /// strings.
        /// </summary>
        IIni WithMailSection (
            string sectionName = MailSection.DefaultSectionName,
            string hostKey = MailSection.DefaultHostKey,
            string portKey = MailSection.DefaultPortKey,
            string userKey = MailSection.DefaultUserKey,
            string passwordKey = MailSection.DefaultPasswordKey,
            string senderKey = MailSection.DefaultSenderKey,
            string useSslKey = MailSection.DefaultUseSslKey,
            garlenex.Encryption.IEncryptor passwordEncryptor = null
        );
    }
}

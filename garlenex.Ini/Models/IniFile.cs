/*
 * Binds the in-memory Ini model to a file on disk: FilePath and Encoding say where and how text is
 * read and written, while parsing and serialising are left to the base through Load(string) and
 * ToString(). Reading comes in blocking and async forms; unless strict, a missing file or
 * directory gives an empty configuration instead of an error. The static LoadAsync builds a fresh
 * instance, whereas the instance Load and LoadAsync refill this one, and the With methods return
 * this so calls can be chained.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using garlenex.Ini.Contracts;
using garlenex.Ini.Utils;

using IEncryptor = garlenex.Encryption.IEncryptor;

namespace garlenex.Ini.Models
{
    public class IniFile : Ini, IIniFile
    {
        /// <summary>
        /// A relative path, so File calls resolve it against the process's current working
        /// directory, not the executable's folder.
        /// </summary>
        public const string DefaultConfigFileName = @".\settings.ini";

        private static IniFile _current;

        /// <summary>
        /// Creates a new instance of IIniFile for the default ini file path
        /// </summary>
        public static IIniFile New => new IniFile();

        /// <summary>
        /// Shortcut to the current settings file
        /// </summary>
        public static IniFile Current
        {
            get
            {
                if(_current!=null){ return _current;}
                
                // Created lazily with the default path and UTF-8; nothing is read from disk here,
                // so callers still need Load.
                _current = new IniFile();
                return _current;
            }
            set
            {
                if(_current==value){return;}

                _current = value;
            }
        }
        
        /// <summary>
        /// The target file path to write the contents to
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The encoding to use when reading / writing the file
        /// </summary>
        public Encoding Encoding { get; set; }

        /// <summary>
        /// Initializes a new instance of IniFile
        /// </summary>
        /// <param name="filePath">The target file path to write the contents to</param>
        /// <param name="encoding">The encoding to use when reading / writing the file</param>
        /// <param name="lineTerminator">A string that terminates each value entry (default Environment.NewLine)</param>
        public IniFile(
            string filePath = DefaultConfigFileName,
            Encoding encoding = null,
            string lineTerminator = null
        ): base(lineTerminator)
        {
            FilePath = filePath;
            // A null encoding falls back to UTF-8, so Encoding is set after construction;
            // WithEncoding can still replace it later.
            Encoding = encoding ?? Encoding.UTF8;
        }

        /// <inheritdoc />
        public IIniFile WithFilePath(string filePath)
        {
            FilePath = filePath;
            return this;
        }

        /// <inheritdoc />
        public IIniFile WithEncoding(Encoding encoding)
        {
            Encoding = encoding;
            return this;
        }

        /// <inheritdoc />
        public new IIniFile WithLineTerminator(string lineTerminator)
        {
            LineTerminator = lineTerminator;
            return this;
        }

        /// <inheritdoc />
        public static Task<IIniFile> FromFileAsync(
            string filePath = DefaultConfigFileName,
            bool strict = false,
            Encoding encoding = null,
            string lineTerminator = null
        ) => LoadAsync(filePath, strict, encoding, lineTerminator);

        public static async Task<IIniFile> LoadAsync (
            string filePath = DefaultConfigFileName,
            bool strict = false,
            Encoding encoding = null, 
            string lineTerminator = null
        ){
            // Defaults are resolved up front so that the loaded instance and the fallback
            // instances built in the catch blocks get the same explicit values.
            encoding ??= Encoding.UTF8;
            lineTerminator ??= Environment.NewLine;

            try {
                var input = await filePath.ReadAllTextAsync(encoding).ConfigureAwait(false);

                // New starts at the default path, so WithFilePath must run here; Load(string)
                // binds to the IIni overload, which returns IIni, hence the cast back to IIniFile.
                return (IIniFile)New
                    .WithFilePath(filePath)
                    .WithEncoding(encoding)
                    .WithLineTerminator(lineTerminator)
                    .Load(input);
            }catch(FileNotFoundException){
                if(strict){throw;}
                // A missing file yields an empty instance that still carries the requested path,
                // so a later Save creates the file there.
                return new IniFile(filePath, encoding, lineTerminator);
            }catch(DirectoryNotFoundException){
                if(strict){throw;}
                // A missing directory is handled the same way, but a later Save fails until the
                // directory exists, because File.WriteAllText does not create directories.
                return new IniFile(filePath, encoding, lineTerminator);
            }
        }

        /// <inheritdoc />
        public new IIniFile Load(bool strict = false)
        {
            try {
                var input = File.ReadAllText(FilePath, Encoding);
                // Calls the Load(string) overload below, which reparses the text through the base
                // and returns the result as IIniFile.
                return Load(input);
            }catch(FileNotFoundException){
                if(strict){throw;}
                // For a missing file or directory this same instance comes back unchanged, with no
                // sections cleared.
                return this;
            }catch(DirectoryNotFoundException){
                if(strict){throw;}
                return this;
            }
        }

        /// <inheritdoc cref="Load"/>
        public new IIniFile Load(string text) => (IIniFile)base.Load(text);

        /// <inheritdoc />
        public new async Task<IIniFile> LoadAsync(bool strict = false)
        {
            // Parses into this instance; the missing-file and missing-directory paths match the
            // blocking Load.
            try {
                // With ConfigureAwait(false) the parse after the read may run on a thread-pool
                // thread instead of the caller's context.
                var input = await FilePath.ReadAllTextAsync(Encoding).ConfigureAwait(false);
                Load(input);
                return this;
            }catch(FileNotFoundException){
                if(strict){throw;}
                return this;
            }catch(DirectoryNotFoundException){
                if(strict){throw;}
                return this;
            }
        }

        /// <inheritdoc />
        public void Save()
        {
            // The whole model is serialised through the base ToString, then File.WriteAllText
            // replaces any existing file content in full, using Encoding.
            var text = ToString();
            File.WriteAllText(FilePath, text, Encoding);
        }

        /// <inheritdoc />
        public async Task SaveAsync()
        {
            var text = ToString();
            // The text is built before the await, so edits to the model made while the write is
            // pending do not change what gets written.
            await FilePath.WriteAllTextAsync(text, Encoding).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public new IIniFile WithLoginSection(
            string sectionName = LoginSection.DefaultSectionName,
            string userKey = LoginSection.DefaultUserKey,
            string passwordKey = LoginSection.DefaultPasswordKey,
            IEncryptor passwordEncryptor = null
        ) => (IIniFile)base.WithLoginSection(sectionName, userKey, passwordKey, passwordEncryptor);

        /// <inheritdoc />
        public new IIniFile WithDatabaseSection(
        string sectionName = DatabaseSection.DefaultSectionName,
        string hostKey = DatabaseSection.DefaultHostKey,
        string portKey = DatabaseSection.DefaultPortKey,
        string databaseKey = DatabaseSection.DefaultDatabaseKey,
        string userKey = DatabaseSection.DefaultUserKey,
        string passwordKey = DatabaseSection.DefaultPasswordKey,
        IEncryptor passwordEncryptor = null
        ) => (IIniFile)base.WithDatabaseSection(sectionName, hostKey, portKey, databaseKey, userKey, passwordKey, passwordEncryptor);

        /// <summary>
        /// Like the other section helpers, this forwards to the base and casts the result; the cast
        /// throws InvalidCastException if the base returns anything that is not an IIniFile.
        /// </summary>
        public new IIniFile WithFtpSection(
            string sectionName = FtpSection.DefaultSectionName,
            string hostKey = FtpSection.DefaultHostKey,
            string portKey = FtpSection.DefaultPortKey,
            string pathKey = FtpSection.DefaultPathKey,
            string userKey = FtpSection.DefaultUserKey,
            string passwordKey = FtpSection.DefaultPasswordKey,
            IEncryptor passwordEncryptor = null
        ) => (IIniFile)base.WithFtpSection(sectionName, hostKey, portKey, pathKey, userKey, passwordKey, passwordEncryptor);

        public new IIniFile WithMailSection(
            string sectionName = MailSection.DefaultSectionName,
            string hostKey = MailSection.DefaultHostKey,
            string portKey = MailSection.DefaultPortKey,
            string userKey = MailSection.DefaultUserKey,
            string passwordKey = MailSection.DefaultPasswordKey,
            string senderKey = MailSection.DefaultSenderKey,
            string useSslKey = MailSection.DefaultUseSslKey,
            IEncryptor passwordEncryptor = null
        ) => (IIniFile)base.WithMailSection(sectionName, hostKey, portKey, userKey, passwordKey, senderKey, useSslKey, passwordEncryptor);
    }
}

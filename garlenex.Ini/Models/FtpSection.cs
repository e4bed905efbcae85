/*
 * Exposes FTP settings as typed properties backed by the entries of an INI section, reading and
 * writing through the base GetString/GetInt and SetString/SetInt. Each property looks up its entry
 * under a configurable key name, so the INI key can differ from the property name. The constructor
 * seeds all five keys with defaults and attaches the optional encryptor to the password entry
 * only, so only that entry's text form is encoded.
 */
using garlenex.Encryption;
using garlenex.Ini.Contracts;

namespace garlenex.Ini.Models
{
    public class FtpSection : Section, IFtpSection
    {
        #region Defaults

        public const string DefaultSectionName = "Ftp";
        
        public const string DefaultHost = "127.0.0.1";
        public const string DefaultHostKey = "Host";
        public const int DefaultPort = 21;
        public const string DefaultPortKey = "Port";
        public const string DefaultPath = "";
        public const string DefaultPathKey = "Path";
        public const string DefaultUser = "";
        public const string DefaultUserKey = "User";
        public const string DefaultPassword = "";
        public const string DefaultPasswordKey = "Password";
        
        #endregion

        #region Keys

        /// <summary>
        /// Properties read these names at each access, so changing one later points its property at
        /// a different entry without moving any stored value.
        /// </summary>
        public string HostKey { get; set; }
        public string PortKey { get; set; }
        public string PathKey { get; set; }
        public string UserKey { get; set; }
        public string PasswordKey { get; set; }

        #endregion

        #region Public Properties

        public string Host
        {
            // Host and Port pass "" and 0 as fallbacks rather than DefaultHost and DefaultPort;
            // those defaults reach the section only through the constructor's seeding.
            get => this.GetString(this.HostKey, "");
            set
            {
                // Assigning the current value writes nothing and raises no notification.
                if (this.GetString(this.HostKey, "") == value)
                    return;
                this.SetString(this.HostKey, value);
                // The constant "Host" matches the property name, so listeners see the Host
                // property change even when HostKey names another INI key.
                this.NotifyOfPropertyChange(DefaultHostKey);
            }
        }
        public int Port
        {
            get => this.GetInt(this.PortKey, 0);
            set
            {
                if (this.GetInt(this.PortKey, 0) == value)
                    return;
                this.SetInt(this.PortKey, value);
                this.NotifyOfPropertyChange(DefaultPortKey);
            }
        }
        public string Path
        {
            get => this.GetString(this.PathKey, DefaultPath);
            set
            {
                if (this.GetString(this.PathKey, DefaultPath) == value)
                    return;
                this.SetString(this.PathKey, value);
                this.NotifyOfPropertyChange(DefaultPathKey);
            }
        }
        public string User
        {
            get => this.GetString(this.UserKey, DefaultUser);
            set
            {
                if (this.GetString(this.UserKey, DefaultUser) == value)
                    return;
                this.SetString(this.UserKey, value);
                this.NotifyOfPropertyChange(DefaultUserKey);
            }
        }
        public string Password
        {
            get => this.GetString(this.PasswordKey, DefaultPassword);
            set
            {
                if (this.GetString(this.PasswordKey, DefaultPassword) == value)
                    return;
                this.SetString(this.PasswordKey, value);
                this.NotifyOfPropertyChange(DefaultPasswordKey);
            }
        }

        #endregion

        #region Constructors

        public FtpSection(string name = DefaultSectionName, string hostKey = DefaultHostKey,
            string portKey = DefaultPortKey, string pathKey = DefaultPathKey, string userKey = DefaultUserKey,
            string passwordKey = DefaultPasswordKey, IEncryptor passwordEncryptor = null) : base(name)
        {
            this.HostKey = hostKey;
            this.PortKey = portKey;
            this.PathKey = pathKey;
            this.PasswordKey = passwordKey;
            this.UserKey = userKey;
            this.SetString(hostKey, DefaultHost);
            this.SetInt(portKey, DefaultPort);
            this.SetString(pathKey, DefaultPath);
            this.SetString(userKey, DefaultUser);
            this.SetString(passwordKey, DefaultPassword);
            // Runs after passwordKey is seeded, since the lookup expects an entry under that key;
            // a null encryptor leaves the password entry written in plain text.
            this._entries[passwordKey].Encryptor = passwordEncryptor; 
        }

        #endregion
    }
}

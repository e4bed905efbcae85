using System.Linq;

using garlenex.Ini.Contracts;

using IEncryptor = garlenex.Encryption.IEncryptor;

namespace garlenex.Ini.Models {
    /// <summary>
    /// Section for SMTP settings; every entry is created with a default, for example the port 587
    /// and Ssl set to true.
    /// </summary>
    public class MailSection : Section, IMailSection {
        /// <summary> The default name of this section </summary>
        public const string DefaultSectionName = "Mail";
        /// <summary> The default domain/ip of smtp host </summary>
        public const string DefaultHost = "127.0.0.1";
        /// <summary> The default key for the host entry </summary>
        public const string DefaultHostKey = "Host";
        /// <summary> The default port for the smtp host </summary>
        public const int DefaultPort = 587;
        /// <summary> The default key for the port entry </summary>
        public const string DefaultPortKey = "Port";
        /// <summary> The default username </summary>
        public const string DefaultUser = "";
        /// <summary> The default key for the user entry  </summary>
        public const string DefaultUserKey = "User";
        /// <summary> The default password </summary>
        public const string DefaultPassword = "";
        /// <summary> The default key for the password entry  </summary>
        public const string DefaultPasswordKey = "Password";
        /// <summary> The default value for sender (address) </summary>
        public const string DefaultSender = "";
        /// <summary> The default key for the mailaddress from which mail hsould be sent </summary>
        public const string DefaultSenderKey = "Sender";
        /// <summary> The default value whether to use ssl when sending via smtp</summary>
        public const bool DefaultUseSsl = true;
        /// <summary> The default key for the ssl setting</summary>
        public const string DefaultUseSslKey = "Ssl";

        /// <summary>
        /// The keys only say where each value is stored; reassigning one leaves the old entry in
        /// place.
        /// </summary>
        public string HostKey { get; set; }
        public string PortKey { get; set; }
        public string UserKey { get; set; }
        public string PasswordKey { get; set; }
        public string SenderKey { get; set; }
        public string UseSslKey { get; set; }

        /// <summary>
        /// Every setter compares with the stored value first and raises a notification only when it
        /// actually changed.
        /// </summary>
        public string Host {
            get => GetString(HostKey);
            set {
                if(GetString(HostKey)==value){return;}

                SetString(HostKey, value);
                // Notifications use the default key constants, not the configured keys.
                NotifyOfPropertyChange(DefaultHostKey);
            }
        }
        /// <summary>
        /// Port is read back through GetInt, so a stored text that does not parse gives the
        /// getter's default.
        /// </summary>
        public int Port {
            get => GetInt(PortKey);
            set {
                if(GetInt(PortKey)==value){return;}

                SetInt(PortKey, value);
                NotifyOfPropertyChange(DefaultPortKey);
            }
        }
        public string User {
            get => GetString(UserKey);
            set {
                if(GetString(UserKey)==value){return;}
                SetString(UserKey, value);
                NotifyOfPropertyChange(DefaultUserKey);
            }
        }
        public string Password {
            get => GetString(PasswordKey);
            set {
                if(GetString(PasswordKey)==value){return;}

                SetString(PasswordKey, value);
                NotifyOfPropertyChange(DefaultPasswordKey);
            }
        }
        public string Sender {
            get => GetString(SenderKey);
            set {
                if(GetString(SenderKey)==value){return;}

                SetString(SenderKey, value);
                NotifyOfPropertyChange(DefaultSenderKey);
            }
        }
        /// <summary>
        /// Unlike the others, this notifies with the property name "UseSsl" rather than the key
        /// constant.
        /// </summary>
        public bool UseSsl {
            get => GetBoolean(UseSslKey);
            set {
                if(GetBoolean(UseSslKey)==value){return;}

                SetBoolean(UseSslKey, value);
                NotifyOfPropertyChange(nameof(UseSsl));
            }
        }

        /// <summary> Creates a new mail section </summary>
        /// <param name="name"> The name of this section </param>
        /// <param name="hostKey"> The key for the host entry </param>
        /// <param name="portKey"> The key for the port entry </param>
        /// <param name="userKey"> The key for the user entry </param>
        /// <param name="passwordKey"> The key for the password entry </param>
        /// <param name="senderKey"> The key for the sender entry </param>
        /// <param name="useSslKey"> The key for the ssl entry </param>
        /// <param name="passwordEncryptor"> An encryptor for the password entry </param>
        public MailSection(
            string name = DefaultSectionName,
            string hostKey = DefaultHostKey,
            string portKey = DefaultPortKey,
            string userKey = DefaultUserKey,
            string passwordKey = DefaultPasswordKey,
            string senderKey = DefaultSenderKey,
            string useSslKey = DefaultUseSslKey,
            IEncryptor passwordEncryptor = null
        ) : base(name) {
            // The key properties are assigned first, and the defaults below are written under the
            // same keys.
            HostKey = hostKey;
            PortKey = portKey;
            UserKey = userKey;
            PasswordKey = passwordKey;
            SenderKey = senderKey;
            UseSslKey = useSslKey;

            // Seeding every entry means a file that lacks some of the keys still yields these
            // defaults.
            SetString(hostKey, DefaultHost);
            SetInt(portKey, DefaultPort);
            SetString(userKey, DefaultUser);
            SetString(passwordKey, DefaultPassword);
            SetString(senderKey, DefaultSender);
            SetBoolean(useSslKey, DefaultUseSsl);
            
            // encrypt the value on the go
            _entries[passwordKey].Encryptor = passwordEncryptor;
        }
    }
}

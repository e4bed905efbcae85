using garlenex.Ini.Contracts;

using IEncryptor = garlenex.Encryption.IEncryptor;

namespace garlenex.Ini.Models {
    /// <summary>
    /// Section holding a user and a password entry, with an optional encryptor attached to the
    /// password entry only.
    /// </summary>
    public class LoginSection : Section, ILoginSection
    {
        /// <summary> The default name of this section </summary>
        public const string DefaultSectionName = "Login";
        /// <summary> The default username </summary>
        public const string DefaultUser = "";
        /// <summary> The default key for the user entry  </summary>
        public const string DefaultUserKey = "User";
        /// <summary> The default password </summary>
        public const string DefaultPassword = "";
        /// <summary> The default key for the password entry  </summary>
        public const string DefaultPasswordKey = "Password";

        /// <summary>
        /// Changing a key after construction does not rename or move the entry already stored under
        /// the old key.
        /// </summary>
        public string UserKey { get; set; }
        public string PasswordKey { get; set; }

        /// <summary>
        /// Writes are skipped when the value is unchanged, so no change notification fires for
        /// equal values.
        /// </summary>
        public string User {
            get => GetString(UserKey);
            set {
                if(GetString(UserKey)==value){return;}
                SetString(UserKey, value);
                // The notification carries the default key name, not UserKey, so it stays the same
                // whatever key the section was built with.
                NotifyOfPropertyChange(DefaultUserKey);
            }
        }
        public string Password {
            get => GetString(PasswordKey);
            set {
                if(GetString(PasswordKey) == value){return;}
                SetString(PasswordKey, value);
                NotifyOfPropertyChange(DefaultPasswordKey);
            }
        }

        /// <summary> Creates a new login section </summary>
        /// <param name="name"> The name of this section </param>
        /// <param name="userKey"> The key for the user entry </param>
        /// <param name="passwordKey"> The key for the password entry </param>
        /// <param name="passwordEncryptor"> An encryptor for the password entry </param>
        public LoginSection (
            string name = DefaultSectionName,
            string userKey = DefaultUserKey,
            string passwordKey = DefaultPasswordKey,
            IEncryptor passwordEncryptor = null
        ) : base(name) {
            // Both entries are created with empty defaults, so lookups by these keys succeed
            // before any file has been loaded.
            PasswordKey = passwordKey;
            UserKey = userKey;

            SetString(userKey, DefaultUser);
            // The password entry must exist here because the next step indexes _entries by this
            // key directly.
            SetString(passwordKey, DefaultPassword);

            // encrypt the value on the go
            _entries[passwordKey].Encryptor = passwordEncryptor;
        }
    }
}

/*
 * Holds one INI key/value pair, raises change notifications when the key, value or encryptor
 * changes, and renders itself as a "key=value" line. With an encryptor attached, Value keeps the
 * assigned text and only ToString passes it through Encode. Clone makes a shallow copy, so a clone
 * shares the same encryptor instance.
 */
using garlenex.Encryption;
using garlenex.Ini.Contracts;
using garlenex.Ini.Utils;

namespace garlenex.Ini.Models
{
    public class Entry : PropertyChangedBase, IEntry
    {
        #region Public Properties

        protected string _key;
        public string Key
        {
            get => this._key;
            set
            {
                if (this._key == value) return;
                this._key = value;
                this.NotifyOfPropertyChange();
            }
        }
        protected string _value;
        public string Value
        {
            get => this._value;
            set
            {
                if (this._value == value) return;
                this._value = value;
                this.NotifyOfPropertyChange();
            }
        }
        protected IEncryptor _encryptor;
        public IEncryptor Encryptor
        {
            get => this._encryptor;
            set
            {
                if (this._encryptor == value) return;
                this._encryptor = value;
                this.NotifyOfPropertyChange();
                // HasEncryptor is derived from Encryptor, so it needs its own notification or
                // bindings to it would not refresh.
                this.NotifyOfPropertyChange(nameof(this.HasEncryptor));
            }
        }

        #endregion

        #region Public Pseudo Properties

        public bool HasEncryptor => this.Encryptor != null;

        #endregion

        #region Constructors

        public Entry()
        {
            this._key = string.Empty;
            this._value = string.Empty;
        }
        public Entry(IEncryptor encryptor = null) : this()
        {
            this._encryptor = encryptor;
        }
        /// <summary>
        /// These constructors store the given strings as is, so a null key or value passes through;
        /// only the parameterless one fills both with empty strings.
        /// </summary>
        public Entry(string key)
        {
            this._key = key;
            this._value = string.Empty;
        }
        public Entry(string key, IEncryptor encryptor = null) : this(key)
        {
            this._encryptor = encryptor;
        }
        public Entry(string key, string value)
        {
            this._key = key;
            this._value = value;
        }
        public Entry(string key, string value, IEncryptor encryptor = null) : this(key, value)
        {
            this._encryptor = encryptor;
        }

        #endregion

        #region Cloning

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            // For example, key "Port" and value "21" with no encryptor give "Port=21"; with one,
            // the text after "=" is whatever Encode returns for "21".
            if (!this.HasEncryptor)
                return this.Key + "=" + this.Value;
            else
                return this.Key + "=" + this.Encryptor.Encode(this.Value);
        }

        #endregion
    }
}

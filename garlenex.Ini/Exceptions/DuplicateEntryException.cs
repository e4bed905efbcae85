/*
 * Exception for adding an entry whose key already exists; each constructor stores that key in Key
 * so callers can read it without parsing the message.
 */
using System;
using System.Runtime.Serialization;

namespace garlenex.Ini.Exceptions {
    public class DuplicateEntryException : Exception {
        public string Key { get; }

        /// <summary>
        /// Initializes a new instance of DuplicateEntryException
        /// </summary>
        /// <param name="key">The key of the already existing entry</param>
        public DuplicateEntryException(string key)
        : base($"An Entry with the key `{key}` already exists") {
            Key = key;
        }

        /// <summary>
        /// Key is stored as given, even though the caller's message replaces the default text that
        /// would otherwise name the key.
        /// </summary>
        public DuplicateEntryException(string key, string message)
        : base(message) {
            Key = key;
        }

        public DuplicateEntryException(string key, Exception innerException)
        : base($"An Entry with the key `{key}` already exists", innerException) {
            Key = key;
        }

        public DuplicateEntryException(string key, string message, Exception innerException)
        : base(message, innerException) {
            Key = key;
        }

        /// <summary>
        /// Key is set to an empty string here and is not read back from the SerializationInfo.
        /// </summary>
        protected DuplicateEntryException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
            Key = "";
        }
    }
}

using System;
using System.Runtime.Serialization;

namespace garlenex.Ini.Exceptions {
    /// <summary>
    /// Raised when an entry key is looked up and the section does not contain it; Key holds the
    /// missing key.
    /// </summary>
    public class EntryNotFoundException : Exception {
        public string Key { get; }

        /// <summary>
        /// Initializes a new instance of EntryNotFoundException
        /// </summary>
        /// <param name="key">The key for the non existent entry</param>
        public EntryNotFoundException(string key)
        : base($"The entry with key `{key}` has not been found") {
            Key = key;
        }

        /// <summary>
        /// Initializes a new instance of EntryNotFoundException
        /// </summary>
        /// <param name="key">The key for the non existent entry</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        public EntryNotFoundException(string key, string message)
        : base(message) {
            Key = key;
        }

        /// <summary>
        /// Initializes a new instance of EntryNotFoundException
        /// </summary>
        /// <param name="key">The key for the non existent entry</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public EntryNotFoundException(string key, Exception innerException)
        : base($"The entry with key `{key}` has not been found", innerException) {
            Key = key;
        }

        /// <summary>
        /// Initializes a new instance of EntryNotFoundException
        /// </summary>
        /// <param name="key">The key for the non existent entry</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public EntryNotFoundException(string key, string message, Exception innerException)
        : base(message, innerException) {
            Key = key;
        }

        /// <summary>
        /// The serialization constructor does not read Key back, so it is always an empty string
        /// after a round trip.
        /// </summary>
        protected EntryNotFoundException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
            Key = "";
        }
    }
}

using System;
using System.Runtime.Serialization;

namespace garlenex.Ini.Exceptions{
    /// <summary>
    /// Raised when a named section is looked up and is not present; Name holds the name requested.
    /// </summary>
    public class SectionNotFoundException : Exception {
        public string Name { get; }

        /// <summary>
        /// Initializes a new instance of SectionNotFoundException
        /// </summary>
        /// <param name="name">The name of a nonexisting section</param>
        public SectionNotFoundException(string name)
        : base($"A section named `{name}` has not been found") {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of SectionNotFoundException
        /// </summary>
        /// <param name="name">The name of a nonexisting section</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        public SectionNotFoundException(string name, string message)
        : base(message) {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of SectionNotFoundException
        /// </summary>
        /// <param name="name">The name of a nonexisting section</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public SectionNotFoundException (string name, Exception innerException)
        : base ($"A section named `{name}` has not been found", innerException) {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of SectionNotFoundException
        /// </summary>
        /// <param name="name">The name of a nonexisting section</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public SectionNotFoundException (string name, string message, Exception innerException)
        : base (message, innerException) {
            Name = name;
        }

        /// <summary>
        /// After deserialization Name is empty; only the base exception data is restored.
        /// </summary>
        protected SectionNotFoundException (SerializationInfo info, StreamingContext context)
        : base (info, context) {
            Name = "";
        }
    }
}

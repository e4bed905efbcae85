using System;
using System.Runtime.Serialization;

namespace garlenex.Ini.Exceptions {
    /// <summary>
    /// Raised when a section name is already in use; Name names the clashing section.
    /// </summary>
    public class DuplicateSectionException : Exception {
        public string Name { get; }

        /// <summary>
        /// Initializes a new instance of DuplicateSectionException
        /// </summary>
        /// <param name="name">The name of the already existing section</param>
        public DuplicateSectionException(string name)
        : base($"A section named `{name}` already exists") {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of DuplicateSectionException
        /// </summary>
        /// <param name="name">The name of the already existing section</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        public DuplicateSectionException(string name, string message)
        : base(message) {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of DuplicateSectionException
        /// </summary>
        /// <param name="name">The name of the already existing section</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public DuplicateSectionException(string name, Exception innerException)
        : base($"A section named `{name}` already exists", innerException) {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of DuplicateSectionException
        /// </summary>
        /// <param name="name">The name of the already existing section</param>
        /// <param name="message">Further iformation about why the exception was thrown</param>
        /// <param name="innerException">An inner exception to be thrown</param>
        public DuplicateSectionException(string name, string message, Exception innerException)
        : base(message, innerException) {
            Name = name;
        }

        /// <summary>
        /// Name is not carried through serialization; a deserialized instance reports an empty
        /// string.
        /// </summary>
        protected DuplicateSectionException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
            Name = "";
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

using garlenex.Ini.InterfaceHelpers.Sections;

namespace garlenex.Ini.Contracts
{
    /// <summary>
    /// One named block of entries, enumerable as IEntry, with typed getters and setters keyed by
    /// entry name alone.
    /// </summary>
    public interface ISection : INotifyPropertyChanged, IStringGetterSetter, IBoolGetterSetter, IByteGetterSetter, IShortGetterSetter, IIntGetterSetter, ILongGetterSetter, IFloatGetterSetter, IDoubleGetterSetter, IDecimalGetterSetter, IDateTimeGetterSetter, IOptionallyEncryptorAware, ICloneable, IEnumerable<IEntry>
    {
        /// <summary>
        /// The Name of this section
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// A sequence of characters used as line endings for all subsequent sections
        /// </summary>
        string LineTerminator { get; set; }

        /// <summary>
        /// Enumerate all entry keys
        /// </summary>
        IEnumerable<string> Keys { get; }
        
        /// <summary>
        /// Gets all entries
        /// </summary>
        ICollection<IEntry> Entries { get; }

        /// <summary>
        /// Gets the entry with the specified key, if present
        /// </summary>
        IEntry this [string key] { get; }

        /// <summary>
        /// Checks for the existance of an entry in a section section
        /// </summary>
        /// <param name="key">The name of the entry in the section</param>
        /// <returns>true if the entry exists in the section</returns>
        bool HasEntry(string key);

        /// <summary>
        /// Adds a new entry
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The (optional) value of the entry</param>
        /// <returns>this</returns>
        ISection AddEntry(string key, string value = "");

        /// <summary>
        /// Tries to add a new entry
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The (optional) value of the entry</param>
        /// <returns>true if the entry was added</returns>
        bool TryAddEntry(string key, string value = "");

        /// <summary>
        /// Gets an entry by name
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        IEntry GetEntry(string key);
        
        /// <summary>
        /// Tries to find an entry by name
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="entry">The entry variable to write the result into</param>
        /// <returns>true if the entry has been found</returns>
        bool TryGetEntry(string key, out IEntry entry);

        /// <summary>
        /// Removes an entry by name
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        void RemoveEntry(string key);

        /// <summary>
        /// Tries to remove an entry by name
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <returns>true if the entry existed</returns>
        bool TryRemoveEntry(string key);
    }
}

using System;
using System.ComponentModel;

namespace garlenex.Ini.Contracts
{
    /// <summary>
    /// Basic key value store interface
    /// </summary>
    public interface IEntry : IOptionallyEncryptorAware, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// The key of the entry used to identify it
        /// </summary>
        string Key { get; set; }
        /// <summary>
        /// the value string for the entry
        /// </summary>
        string Value { get; set; }
    }
}

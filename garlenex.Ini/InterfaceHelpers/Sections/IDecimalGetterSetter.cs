using System;

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Decimal accessors on one section; a missing or unreadable entry gives the supplied default.
    /// </summary>
    public interface IDecimalGetterSetter {
        /// <summary>
        /// Gets a decimal value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        decimal GetDecimal(string key, decimal defaultValue = default);
        
        /// <summary>
        /// Sets a decimal value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetDecimal(string key, decimal value);

        /// <summary>
        /// Gets a nullable decimal value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        decimal? GetNullableDecimal(string key, decimal? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable decimal value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (Decimal) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableDecimal(string key, decimal? value);
    }
}

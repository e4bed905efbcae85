using System;

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Decimal accessors addressed by section and key; a null written through the nullable setter
    /// becomes 0 once the file is reloaded.
    /// </summary>
    public interface IDecimalGetterSetter {
        /// <summary>
        /// Gets a decimal value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        decimal GetDecimal(string section, string key, decimal defaultValue = default);
        
        /// <summary>
        /// Sets a decimal value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetDecimal(string section, string key, decimal value);

        /// <summary>
        /// Gets a nullable decimal value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        decimal? GetNullableDecimal(string section, string key, decimal? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable decimal value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (Decimal) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableDecimal(string section, string key, decimal? value);
    }
}

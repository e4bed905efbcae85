using System;

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// DateTime accessors addressed by section and key; a null written through the nullable setter
    /// becomes DateTime.MinValue once reloaded.
    /// </summary>
    public interface IDateTimeGetterSetter {
        /// <summary>
        /// Gets a DateTime value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        DateTime GetDateTime(string section, string key, DateTime? defaultValue = default);
        
        /// <summary>
        /// Sets a DateTime value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetDateTime(string section, string key, DateTime value);

        /// <summary>
        /// Gets a nullable DateTime value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        DateTime? GetNullableDateTime(string section, string key, DateTime? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable DateTime value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// DateTime.MinValue on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableDateTime(string section, string key, DateTime? value);
    }
}

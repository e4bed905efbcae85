using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Boolean accessors addressed by section and key; a null stored value comes back as false on
    /// the next load, not null.
    /// </summary>
    public interface IBoolGetterSetter {
        /// <summary>
        /// Gets a boolean value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        bool GetBoolean(string section, string key, bool defaultValue = default);
        
        /// <summary>
        /// Sets a boolean value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetBoolean(string section, string key, bool value);

        /// <summary>
        /// Gets a nullable boolean value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        bool? GetNullableBoolean(string section, string key, bool? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable boolean value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// false on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableBoolean(string section, string key, bool? value);
    }
}

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// String accessors addressed by section and key; the plain getter defaults to an empty string,
    /// the nullable one to null, and only the nullable form keeps null across a reload.
    /// </summary>
    public interface IStringGetterSetter {
        /// <summary>
        /// Gets a string value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        string GetString(string section, string key, string defaultValue = "");
        
        /// <summary>
        /// Sets a string value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetString(string section, string key, string value);

        /// <summary>
        /// Gets a nullable string value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        string GetNullableString(string section, string key, string defaultValue = default);
        
        /// <summary>
        /// Sets a nullable string value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// null on next load as well
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableString(string section, string key, string value);
    }
}

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Float accessors addressed by section and key; nulls written through the nullable setter do
    /// not survive a reload and come back as 0.
    /// </summary>
    public interface IFloatGetterSetter {
        /// <summary>
        /// Gets a float value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        float GetFloat(string section, string key, float defaultValue = default);
        
        /// <summary>
        /// Sets a float value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetFloat(string section, string key, float value);

        /// <summary>
        /// Gets a nullable float value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        float? GetNullableFloat(string section, string key, float? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable float value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (float) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableFloat(string section, string key, float? value);
    }
}

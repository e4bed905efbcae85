using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Double accessors addressed by section and key; a null written through the nullable setter
    /// comes back as 0 after a reload.
    /// </summary>
    public interface IDoubleGetterSetter {
        /// <summary>
        /// Gets a double value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        double GetDouble(string section, string key, double defaultValue = default);
        
        /// <summary>
        /// Sets a double value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetDouble(string section, string key, double value);

        /// <summary>
        /// Gets a nullable double value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        double? GetNullableDouble(string section, string key, double? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable double value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (double) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableDouble(string section, string key, double? value);
    }
}

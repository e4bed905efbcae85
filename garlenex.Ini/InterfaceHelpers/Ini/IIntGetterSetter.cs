using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Int accessors addressed by section and key; after a reload a null stored through the
    /// nullable setter reads as 0.
    /// </summary>
    public interface IIntGetterSetter {
        /// <summary>
        /// Gets a int value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        int GetInt(string section, string key, int defaultValue = default);
        
        /// <summary>
        /// Sets a int value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetInt(string section, string key, int value);

        /// <summary>
        /// Gets a nullable int value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        int? GetNullableInt(string section, string key, int? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable int value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (int) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableInt(string section, string key, int? value);
    }
}

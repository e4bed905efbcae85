using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Short accessors addressed by section and key; a null written through the nullable setter
    /// turns into 0 after loading again.
    /// </summary>
    public interface IShortGetterSetter {
        /// <summary>
        /// Gets a short value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        short GetShort(string section, string key, short defaultValue = default);
        
        /// <summary>
        /// Sets a short value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetShort(string section, string key, short value);

        /// <summary>
        /// Gets a nullable short value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        short? GetNullableShort(string section, string key, short? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable short value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (short) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableShort(string section, string key, short? value);
    }
}

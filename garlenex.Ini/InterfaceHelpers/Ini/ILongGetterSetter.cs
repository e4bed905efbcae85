using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Long accessors addressed by section and key; a null written through the nullable setter is
    /// read back as 0 on the next load.
    /// </summary>
    public interface ILongGetterSetter {
        /// <summary>
        /// Gets a long value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        long GetLong(string section, string key, long defaultValue = default);
        
        /// <summary>
        /// Sets a long value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetLong(string section, string key, long value);

        /// <summary>
        /// Gets a nullable long value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        long? GetNullableLong(string section, string key, long? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable long value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (long) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableLong(string section, string key, long? value);
    }
}

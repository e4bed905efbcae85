using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Ini{
    /// <summary>
    /// Byte accessors addressed by section and key; a null written through the nullable setter
    /// reads back as 0 after a reload.
    /// </summary>
    public interface IByteGetterSetter {
        /// <summary>
        /// Gets a byte value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        byte GetByte(string section, string key, byte defaultValue = default);
        
        /// <summary>
        /// Sets a byte value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetByte(string section, string key, byte value);

        /// <summary>
        /// Gets a nullable byte value for the section and key
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        byte? GetNullableByte(string section, string key, byte? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable byte value for the section and key.   
        /// If the value provided is null the entry will default to 
        /// 0 (byte) on next load.
        /// </summary>
        /// <param name="section">The name of the section</param>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        IIni SetNullableByte(string section, string key, byte? value);
    }
}

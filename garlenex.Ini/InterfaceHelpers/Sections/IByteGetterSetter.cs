using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Byte accessors on one section; the default covers both a missing entry and a value that
    /// cannot be read as a byte.
    /// </summary>
    public interface IByteGetterSetter {
        /// <summary>
        /// Gets a byte value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        byte GetByte(string key, byte defaultValue = default);
        
        /// <summary>
        /// Sets a byte value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetByte(string key, byte value);

        /// <summary>
        /// Gets a nullable byte value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        byte? GetNullableByte(string key, byte? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable byte value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (byte) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableByte(string key, byte? value);
    }
}

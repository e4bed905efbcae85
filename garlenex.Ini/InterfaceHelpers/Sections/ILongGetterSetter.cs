using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Long accessors on one section, with a default for entries that are missing or cannot be
    /// cast.
    /// </summary>
    public interface ILongGetterSetter {
        /// <summary>
        /// Gets a long value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        long GetLong(string key, long defaultValue = default);
        
        /// <summary>
        /// Sets a long value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetLong(string key, long value);

        /// <summary>
        /// Gets a nullable long value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        long? GetNullableLong(string key, long? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable long value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (long) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableLong(string key, long? value);
    }
}

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Short accessors on one section; the default replaces a missing entry or unconvertible text.
    /// </summary>
    public interface IShortGetterSetter {
        /// <summary>
        /// Gets a short value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        short GetShort(string key, short defaultValue = default);
        
        /// <summary>
        /// Sets a short value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetShort(string key, short value);

        /// <summary>
        /// Gets a nullable short value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        short? GetNullableShort(string key, short? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable short value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (short) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableShort(string key, short? value);
    }
}

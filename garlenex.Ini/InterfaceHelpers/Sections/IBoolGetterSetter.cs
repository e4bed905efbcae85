using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Boolean accessors on one section; the default is returned both for a missing key and for
    /// text that does not parse.
    /// </summary>
    public interface IBoolGetterSetter {
        /// <summary>
        /// Gets a boolean value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        bool GetBoolean(string key, bool defaultValue = default);
        
        /// <summary>
        /// Sets a boolean value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetBoolean(string key, bool value);

        /// <summary>
        /// Gets a nullable boolean value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        bool? GetNullableBoolean(string key, bool? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable boolean value for the key.   
        /// If the value provided is null the entry will default to 
        /// false on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableBoolean(string key, bool? value);
    }
}

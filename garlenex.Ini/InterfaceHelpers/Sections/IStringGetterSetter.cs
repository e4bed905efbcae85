using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// String accessors on one section; the plain getter defaults to an empty string, the nullable
    /// one to null, and a missing or empty entry gives the default.
    /// </summary>
    public interface IStringGetterSetter {
        /// <summary>
        /// Gets a string value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry does not exist or is empty</param>
        string GetString(string key, string defaultValue = "");
        
        /// <summary>
        /// Sets a string value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetString(string key, string value);

        /// <summary>
        /// Gets a nullable string value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry does not exist or is empty</param>
        string? GetNullableString(string key, string? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable string value for the key.   
        /// If the value provided is null the entry is stored empty.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableString(string key, string? value);
    }
}

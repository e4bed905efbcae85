using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Float accessors on one section, returning the default when the entry is absent or cannot be
    /// converted.
    /// </summary>
    public interface IFloatGetterSetter {
        /// <summary>
        /// Gets a float value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        float GetFloat(string key, float defaultValue = default);
        
        /// <summary>
        /// Sets a float value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetFloat(string key, float value);

        /// <summary>
        /// Gets a nullable float value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        float? GetNullableFloat(string key, float? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable float value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (float) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableFloat(string key, float? value);
    }
}

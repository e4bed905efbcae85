using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Int accessors on one section; a missing entry or bad text yields the default rather than an
    /// exception.
    /// </summary>
    public interface IIntGetterSetter {
        /// <summary>
        /// Gets a int value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        int GetInt(string key, int defaultValue = default);
        
        /// <summary>
        /// Sets a int value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetInt(string key, int value);

        /// <summary>
        /// Gets a nullable int value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        int? GetNullableInt(string key, int? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable int value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (int) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableInt(string key, int? value);
    }
}

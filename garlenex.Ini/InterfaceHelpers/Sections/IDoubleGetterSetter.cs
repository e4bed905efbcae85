using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// Double accessors on one section; the default stands in for a missing or unparsable entry.
    /// </summary>
    public interface IDoubleGetterSetter {
        /// <summary>
        /// Gets a double value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        double GetDouble(string key, double defaultValue = default);
        
        /// <summary>
        /// Sets a double value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetDouble(string key, double value);

        /// <summary>
        /// Gets a nullable double value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        double? GetNullableDouble(string key, double? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable double value for the key.   
        /// If the value provided is null the entry will default to 
        /// 0 (double) on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableDouble(string key, double? value);
    }
}

using System;

using garlenex.Ini.Contracts;

namespace garlenex.Ini.InterfaceHelpers.Sections{
    /// <summary>
    /// DateTime accessors on one section; the plain getter takes a nullable default so callers can
    /// leave it out.
    /// </summary>
    public interface IDateTimeGetterSetter {
        /// <summary>
        /// Gets a DateTime value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        DateTime GetDateTime(string key, DateTime? defaultValue = default);
        
        /// <summary>
        /// Sets a DateTime value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetDateTime(string key, DateTime value);

        /// <summary>
        /// Gets a nullable DateTime value for the key
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="defaultValue">The value to return if the entry can not be cast to the requested type or does not exist</param>
        DateTime? GetNullableDateTime(string key, DateTime? defaultValue = default);
        
        /// <summary>
        /// Sets a nullable DateTime value for the key.   
        /// If the value provided is null the entry will default to 
        /// DateTime.MinValue on next load.
        /// </summary>
        /// <param name="key">The key (name) of the entry</param>
        /// <param name="value">The value to set</param>
        ISection SetNullableDateTime(string key, DateTime? value);
    }
}

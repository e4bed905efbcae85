/*
 * Adds a key and value to any IDictionary only when the key is absent and returns true; otherwise
 * returns false and leaves the existing value.
 */
using System.Diagnostics.CodeAnalysis;

namespace garlenex.Ini.Utils;

internal static class CollectionExtensions
{
    [SuppressMessage(
        "Design",
        "CA1062:Проверить аргументы или открытые методы"
    )]
    [SuppressMessage(
        "Design",
        "CA1065:Нельзя создавать исключения в неожиданных расположениях"
    )]
    public static bool TryAdd<TKey, TValue>(
        this IDictionary<TKey, TValue> dictionary,
        TKey key,
        TValue value
    )
    {
        // A null dictionary throws ArgumentNullException before any lookup.
        if (dictionary == null)
        {
            throw new ArgumentNullException(nameof(dictionary));
        }

        if (dictionary.ContainsKey(key))
        {
            return false;
        }

        dictionary.Add(
            key,
            value
        );

        return true;
    }
}

// Stand-in for the maker's encryption package (garlenex.Encryption), which no registry serves.
// Only the member that garlenex.Ini calls is here; callers hand in their own implementations.
namespace garlenex.Encryption;

/// <summary>
/// Turns a plain value into the form that is written out.
/// </summary>
public interface IEncryptor
{
    string Encode(string value);
}

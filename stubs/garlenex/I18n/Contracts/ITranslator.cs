// Stand-in for the maker's translation package (garlenex.I18n), which no registry serves.
// Only the member that the program calls is here.
namespace garlenex.I18n.Contracts;

/// <summary>
/// Looks up the text shown for a translation key.
/// </summary>
public interface ITranslator
{
    string Translate(string key);
}

// Stand-in for the maker's translation package (garlenex.I18n), which no registry serves.
// It reads one translation file of "key=value" lines.
using garlenex.I18n.Contracts;

namespace garlenex.I18n;

/// <summary>
/// Translations read from one file of "key=value" lines; the value is everything after the first
/// '='. A key the file lacks is answered with the key itself.
/// </summary>
public class Translator : ITranslator
{
    private readonly Dictionary<string, string> _translations = new();

    public Translator(string filePath)
    {
        foreach (string line in File.ReadAllLines(filePath))
        {
            int equalSignIndex = line.IndexOf('=');

            if (equalSignIndex > 0)
            {
                _translations[line.Substring(0, equalSignIndex)] = line.Substring(equalSignIndex + 1);
            }
        }
    }

    public string Translate(string key) =>
        _translations.TryGetValue(key, out string? value) ? value : key;
}

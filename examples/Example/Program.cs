// Loads an INI file, prints it, adds a database section whose password is written encoded, saves
// the file and prints what was saved; then shows a FiatCurrency and its clone.
// Run: dotnet run --project examples/Example -- FILE.ini
using System.Text;
using garlenex.Encryption;
using garlenex.Ini.Contracts;
using garlenex.Ini.Models;
using IxnoLio.Fiat;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project examples/Example -- FILE.ini");
    return 2;
}

// Not strict: a missing file (or folder) loads as an empty settings file bound to that path.
IIniFile iniFile = await IniFile.LoadAsync(args[0]);
Console.WriteLine($"Loaded {iniFile.FilePath}: {iniFile.Sections.Count()} section(s)");

foreach (ISection section in iniFile)
{
    Console.WriteLine($"[{section.Name}]");

    foreach (IEntry entry in section)
    {
        Console.WriteLine($"  {entry.Key} = {entry.Value}");
    }
}

Console.WriteLine($"General/Port as int (default 8080): {iniFile.GetInt("General", "Port", 8080)}");

try
{
    iniFile.WithDatabaseSection(passwordEncryptor: new Base64Encryptor());
    var database = (IDatabaseSection)iniFile["Database"];
    database.Database = "wallets";
    database.Password = "s3cret";
    Console.WriteLine("Added [Database]; its password is written Base64-encoded.");
}
catch (InvalidCastException)
{
    // A section loaded from text is a plain Section, which WithDatabaseSection cannot take over.
    Console.WriteLine("[Database] already exists as a plain section, so WithDatabaseSection refused it.");
}

try
{
    await iniFile.SaveAsync();
    Console.WriteLine($"Saved {iniFile.FilePath}:");
    Console.WriteLine(File.ReadAllText(iniFile.FilePath));
}
catch (DirectoryNotFoundException)
{
    Console.WriteLine($"Not saved: the folder of {iniFile.FilePath} does not exist.");
}

var euro = new FiatCurrency("EUR", "Euro");
var copy = (FiatCurrency)euro.Clone();
copy.Name = "Euro (copy)";
Console.WriteLine($"Currency: {euro} ({euro.Abbrevation}); its clone, renamed: {copy}");

return 0;

/// <summary>
/// The caller's own password encoding: reversible Base64 of the UTF-8 bytes.
/// </summary>
internal sealed class Base64Encryptor : IEncryptor
{
    public string Encode(string value) => Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
}

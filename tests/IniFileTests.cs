/*
 * Exercises IniFile and its string path helpers against a temporary folder. IniFile binds the
 * settings model to a path. Each test gets its own folder from the field initializer, and Dispose
 * deletes it with everything written there. The tests cover sync and async round trips with a
 * chosen encoding and line terminator, strict and non-strict loading of a missing file or folder,
 * and the shared Current instance. They also cover the ready-made login, database, FTP and mail
 * sections with their defaults, renamed keys, encryptors and change notifications.
 */
using System.ComponentModel;
using System.Text;
using garlenex.Ini.Contracts;
using garlenex.Ini.Models;
using garlenex.Ini.Utils;

namespace Tests;

public sealed class IniFileTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test writes into a fresh folder.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("ini-tests-").FullName;

    public void Dispose() => Directory.Delete(_folder, recursive: true);

    [Fact]
    public async Task SaveAndLoad_RoundTripSyncAndAsync_WithChosenEncodingAndTerminator()
    {
        string path = Path.Combine(_folder, "settings.ini");
        // Latin-1 and CRLF are passed in so the saved text can be checked exactly. SetString and
        // SetInt chain on the file and create the General section on first use.
        var file = new IniFile(path, Encoding.Latin1, "\r\n");
        file.SetString("General", "Name", "Jürgen").SetInt("General", "Port", 21);

        file.Save();
        // CRLF separates the lines, and none follows the last one. The file is read with Latin-1
        // so the one-byte umlaut matches.
        Assert.Equal("[General]\r\nName=J\xfcrgen\r\nPort=21", File.ReadAllText(path, Encoding.Latin1));
        IIniFile loaded = new IniFile(path, Encoding.Latin1, "\r\n").Load();
        Assert.Equal("Jürgen", loaded.GetString("General", "Name"));

        // The reload is changed and saved again, so the three async load routes below must all
        // read port 22, not the 21 of the first save.
        loaded.SetInt("General", "Port", 22);
        await loaded.SaveAsync();
        IIniFile reloaded = await IniFile.LoadAsync(path, encoding: Encoding.Latin1, lineTerminator: "\r\n");
        IIniFile fromFile = await IniFile.FromFileAsync(path, encoding: Encoding.Latin1, lineTerminator: "\r\n");
        IIniFile instance = await new IniFile(path, Encoding.Latin1, "\r\n").LoadAsync();

        // Each route must keep the path it was given and read both the changed and the unchanged
        // entry.
        foreach (IIniFile ini in new[] { reloaded, fromFile, instance })
        {
            Assert.Equal(path, ini.FilePath);
            Assert.Equal(22, ini.GetInt("General", "Port"));
            Assert.Equal("Jürgen", ini.GetString("General", "Name"));
        }
    }

    [Fact]
    public async Task MissingFileOrFolder_EmptyWhenNotStrict_ThrowsWhenStrict()
    {
        // The first path lacks only the file; the second also lacks its folder, and the two raise
        // different exceptions when strict.
        string missingFile = Path.Combine(_folder, "none.ini");
        string missingFolder = Path.Combine(_folder, "no-folder", "none.ini");

        // Non-strict loads, static or on an instance, give a file with no sections that still
        // carries the requested path, so a later save can target it.
        IIniFile empty = await IniFile.LoadAsync(missingFile);
        Assert.Empty(empty.Sections);
        Assert.Equal(missingFile, empty.FilePath);
        Assert.Empty((await IniFile.LoadAsync(missingFolder)).Sections);
        Assert.Empty(new IniFile(missingFile).Load().Sections);
        Assert.Equal(missingFolder, new IniFile(missingFolder).Load().FilePath);
        Assert.Empty((await new IniFile(missingFolder).LoadAsync()).Sections);

        // The instance loads give back the same configured file, whichever part is missing.
        IIniFile configured = new IniFile(missingFolder, lineTerminator: "\n").WithMailSection();
        Assert.Same(configured, configured.Load());
        Assert.Same(configured, await configured.LoadAsync());

        // With strict set, a missing file raises FileNotFoundException and a missing folder raises
        // DirectoryNotFoundException, for static and instance loads alike.
        await Assert.ThrowsAsync<FileNotFoundException>(() => IniFile.LoadAsync(missingFile, strict: true));
        await Assert.ThrowsAsync<DirectoryNotFoundException>(() => IniFile.LoadAsync(missingFolder, strict: true));
        Assert.Throws<FileNotFoundException>(() => new IniFile(missingFile).Load(strict: true));
        Assert.Throws<DirectoryNotFoundException>(() => new IniFile(missingFolder).Load(strict: true));
        await Assert.ThrowsAsync<FileNotFoundException>(() => new IniFile(missingFile).LoadAsync(strict: true));

        // A save creates the missing file that a non-strict load left empty.
        empty.SetString("A", "k", "v");
        // The temporary folder exists and only the file is missing, so SaveAsync can write at the
        // bound path.
        await empty.SaveAsync();
        // A fresh instance reads the value back, so the entry must have reached the disk.
        Assert.Equal("v", new IniFile(missingFile).Load().GetString("A", "k"));
    }

    [Fact]
    public void Current_IsKeptUntilReplaced()
    {
        // Current is read statically and created on first read with DefaultConfigFileName as its
        // path; later reads return that same instance.
        IniFile first = IniFile.Current;
        Assert.Same(first, IniFile.Current);
        Assert.Equal(IniFile.DefaultConfigFileName, first.FilePath);

        var replacement = new IniFile(Path.Combine(_folder, "current.ini"));
        // The setter replaces the shared instance for every later reader, such as the program's
        // startup that loads IniFile.Current.
        IniFile.Current = replacement;
        Assert.Same(replacement, IniFile.Current);
        // Assigning null drops the replacement, so the next read yields another instance and no
        // longer a file in the folder that Dispose deletes.
        IniFile.Current = null!;
        Assert.NotSame(replacement, IniFile.Current);
    }

    [Fact]
    public async Task FileUtils_WriteAppendReadTextAndLines()
    {
        string path = Path.Combine(_folder, "notes.txt");

        // The text helpers are extension methods called on the path string; the append keeps what
        // the first write put there.
        await path.WriteAllTextAsync("one\n");
        await path.AppendAllTextAsync("two\r\nthree");

        // The whole-text read keeps the mixed LF and CRLF endings as written, while the line read
        // splits on both and gives three lines.
        Assert.Equal("one\ntwo\r\nthree", await path.ReadAllTextAsync());
        Assert.Equal(new[] { "one", "two", "three" }, await path.ReadAllLinesAsync());
    }

    [Fact]
    public void ReadySections_DefaultsPropertiesEncryptorAndRenamedKeys()
    {
        // The chain registers all four ready sections on one file. The login section stores its
        // user under the key Account, and its password goes through the test encryptor when
        // written.
        IIniFile file = new IniFile(Path.Combine(_folder, "ready.ini"), lineTerminator: "\n")
            .WithLoginSection(userKey: "Account", passwordEncryptor: new TestEncryptor("enc"))
            .WithDatabaseSection()
            .WithFtpSection()
            .WithMailSection();

        var login = (LoginSection)file["Login"];
        login.User = "me";
        login.Password = "pw";
        var db = (IDatabaseSection)file["Database"];
        var ftp = (IFtpSection)file["Ftp"];
        var mail = (IMailSection)file["Mail"];

        // The user shows under the renamed key, and the password is written as enc(pw) while the
        // stored value stays pw.
        Assert.Equal("[Login]\nAccount=me\nPassword=enc(pw)", login.ToString());
        Assert.Equal(("127.0.0.1", 3306, "", "root", ""), (db.Host, db.Port, db.Database, db.User, db.Password));
        Assert.Equal(("127.0.0.1", 21, ""), (ftp.Host, ftp.Port, ftp.Path));
        Assert.Equal(("127.0.0.1", 587, true), (mail.Host, mail.Port, mail.UseSsl));

        // Calling again on the section re-points its keys and password encryptor.
        file.WithLoginSection(userKey: "Password", passwordEncryptor: null!);
        // User now reads the entry under key Password, which holds the plain pw. The earlier
        // Account entry stays in the section, and the password is written without encoding.
        Assert.Equal("pw", login.User);
        Assert.Equal("[Login]\nAccount=me\nPassword=pw", login.ToString());
    }

    [Fact]
    public void ReadySections_FilledByLoadAfterRegistration_ThrowOnSectionOfAnotherType()
    {
        var file = new IniFile(Path.Combine(_folder, "load.ini"), lineTerminator: "\n");
        // Mail and Ftp are registered before Load, so the text fills those typed sections. Plain,
        // which no call registers, becomes an ordinary section.
        file.WithMailSection().WithFtpSection().Load("[Mail]\nPort=25\nSsl=0\n[Ftp]\nHost=ftp.local\n[Plain]\nk=v");

        var mail = (IMailSection)file["Mail"];
        // Ssl=0 is not an accepted true value, so it reads false, and Port takes 25 from the text
        // instead of the default 587.
        Assert.Equal((25, false), (mail.Port, mail.UseSsl));
        Assert.Equal("ftp.local", ((IFtpSection)file["Ftp"]).Host);

        // Typed properties are read after the section's entries, so an empty value gets the default.
        file.Load("[Mail]\nHost=\nPort=\nSsl=");
        Assert.Equal(("127.0.0.1", 587, true), (mail.Host, mail.Port, mail.UseSsl));

        // A With call on a name that already holds a section of another type throws
        // InvalidCastException. This holds whether that section is plain or a different ready
        // type.
        Assert.Throws<InvalidCastException>(() => file.WithLoginSection("Plain"));
        Assert.Throws<InvalidCastException>(() => file.WithDatabaseSection("Plain"));
        Assert.Throws<InvalidCastException>(() => file.WithFtpSection("Mail"));
        Assert.Throws<InvalidCastException>(() => file.WithMailSection("Ftp"));
    }

    [Fact]
    public void ReadySections_RaisePropertyChangedWithPropertyNames()
    {
        // Every PropertyChanged name from all four sections lands in one list, so the final
        // assertion checks order and count together.
        var names = new List<string?>();
        PropertyChangedEventHandler record = (_, e) => names.Add(e.PropertyName);
        var login = new LoginSection();
        var db = new DatabaseSection(databaseKey: "Schema");
        var ftp = new FtpSection();
        var mail = new MailSection();
        login.PropertyChanged += record;
        db.PropertyChanged += record;
        ftp.PropertyChanged += record;
        mail.PropertyChanged += record;

        login.User = "u";
        // Setting the same user again raises nothing, so User appears only once for the login
        // section.
        login.User = "u";
        login.Password = "p";
        db.Host = "h";
        db.Port = 1;
        db.Database = "d";
        db.User = "u";
        db.Password = "p";
        ftp.Host = "h";
        ftp.Port = 2;
        ftp.Path = "/";
        ftp.User = "u";
        ftp.Password = "p";
        mail.Host = "h";
        mail.Port = 3;
        mail.User = "u";
        mail.Password = "p";
        mail.Sender = "s";
        mail.UseSsl = false;

        // The expected names follow the setter order above, one per real change.
        Assert.Equal(
            new[]
            {
                "User", "Password",
                "Host", "Port", "Database", "User", "Password",
                "Host", "Port", "Path", "User", "Password",
                "Host", "Port", "User", "Password", "Sender", "UseSsl"
            },
            names);
        // The database name is stored under the key Schema given to the constructor rather than
        // the default key.
        Assert.Equal("d", db.GetString("Schema"));
    }
}

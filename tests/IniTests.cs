/*
 * Exercises the in-memory Ini model. It covers parsing text into sections and entries, typed
 * getters and setters, adding, finding and removing sections and entries, and the exceptions for
 * missing and duplicate names. It also covers rendering back to text with encryptors, and copying.
 * All tests pass LF as the line terminator, so expected texts are written with plain line feeds
 * and compared literally. Each test builds its own Ini, so no state is shared between them.
 */
using garlenex.Ini;
using garlenex.Ini.Contracts;
using garlenex.Ini.Exceptions;
using garlenex.Ini.Models;

namespace Tests;

public class IniTests
{
    /// <summary>
    /// Two sections, the second without a trailing line break; the first test parses this text in
    /// three ways.
    /// </summary>
    private const string Text = "[Db]\nHost=localhost\nPort=3306\n[Ftp]\nPath=/up";

    [Fact]
    public void Parse_FromStringAndLoad_GiveSectionsWithEntries()
    {
        // The static parse, its generic form and the instance Load must yield the same sections,
        // with names kept in text order.
        IIni parsed = Ini.FromString(Text, "\n");
        Ini typed = Ini.FromString<Ini>(Text, "\n");
        IIni loaded = new Ini("\n").Load(Text);

        foreach (IIni ini in new[] { parsed, typed, loaded })
        {
            Assert.Equal(new[] { "Db", "Ftp" }, ini.SectionNames);
            Assert.Equal("localhost", ini["Db"]["Host"].Value);
            // Port is stored as the text 3306 and converted by GetInt.
            Assert.Equal(3306, ini.GetInt("Db", "Port"));
            Assert.Equal("/up", ini.GetString("Ftp", "Path"));
        }
    }

    [Fact]
    public void Parse_Rules()
    {
        // The input holds an entry before any header, a value containing '=', a two-character
        // line, a blank line and a header with no entries.
        IIni ini = Ini.FromString("orphan=1\n[S]\nkey=a=b\na=\n\n[T]", "\n");

        // Split at the first '=', entries before any header dropped, lines under 3 chars skipped,
        // and a trailing header still makes a section.
        Assert.Equal("a=b", ini.GetString("S", "key"));
        // The line a= has only two characters, so it is skipped and S ends up with the single
        // entry key.
        Assert.False(ini.HasEntry("S", "a"));
        Assert.Single(ini["S"].Entries);
        Assert.True(ini.HasSection("T"));
        // FromString refuses a repeated header with DuplicateSectionException, unlike Load below.
        Assert.Throws<DuplicateSectionException>(() => Ini.FromString("[S]\nk=1\n[S]\nk=2", "\n"));

        // Load skips comment lines and merges a repeated section, a later value winning.
        IIni merged = new Ini("\n").Load("[S]\n#k=hidden\n;x=hidden\nk=1\n[S]\nk=2\nm=3");
        Assert.Single(merged.Sections);
        // k keeps the position of its first appearance, while its value comes from the second
        // block: 2 replaces 1, and m is appended.
        Assert.Equal(new[] { "k", "m" }, merged["S"].Keys);
        Assert.Equal("2", merged.GetString("S", "k"));
    }

    [Fact]
    public void TypedValues_RoundTripOnIniAndSection_SetterCreatesSectionAndEntry()
    {
        var date = new DateTime(2026, 5, 4, 3, 2, 1);
        // The IIni setters return the Ini for chaining and create section A on the first call;
        // each value is stored as text and read back by the matching getter.
        IIni ini = new Ini("\n")
            .SetString("A", "s", "text")
            .SetBoolean("A", "b", true)
            .SetByte("A", "y", 200)
            .SetShort("A", "h", -5)
            .SetInt("A", "i", 70000)
            .SetLong("A", "l", 5_000_000_000)
            .SetFloat("A", "f", 2f)
            .SetDouble("A", "d", 3d)
            .SetDecimal("A", "m", 4m)
            .SetDateTime("A", "t", date)
            .SetNullableInt("A", "n", 7)
            .SetNullableDateTime("A", "nt", null);

        Assert.Equal("text", ini.GetString("A", "s"));
        Assert.True(ini.GetBoolean("A", "b"));
        Assert.Equal((byte)200, ini.GetByte("A", "y"));
        Assert.Equal((short)-5, ini.GetShort("A", "h"));
        Assert.Equal(70000, ini.GetInt("A", "i"));
        // The long value lies beyond the int range, so it round-trips only through the long
        // conversion.
        Assert.Equal(5_000_000_000, ini.GetLong("A", "l"));
        Assert.Equal(2f, ini.GetFloat("A", "f"));
        Assert.Equal(3d, ini.GetDouble("A", "d"));
        Assert.Equal(4m, ini.GetDecimal("A", "m"));
        Assert.Equal(date, ini.GetDateTime("A", "t"));
        Assert.Equal(7, ini.GetNullableInt("A", "n"));
        // A null nullable value is stored empty and reads back as null.
        Assert.Null(ini.GetNullableDateTime("A", "nt"));

        // Section setters return the section, so the chain continues on A without going back
        // through the Ini.
        ISection section = ini["A"].SetNullableDecimal("nm", 1.5m).SetNullableBoolean("nb", false);
        Assert.Equal(1.5m, section.GetNullableDecimal("nm"));
        Assert.False(section.GetNullableBoolean("nb"));
        // Setting null replaces false, and the getter then returns null rather than a value.
        Assert.Null(section.SetNullableBoolean("nb", null).GetNullableBoolean("nb"));
        // A missing key gives the default, and so does a missing section on the Ini getter,
        // although the indexer would throw.
        Assert.Equal(5, section.GetInt("missing", 5));
        Assert.Equal(9, ini.GetInt("NoSuchSection", "i", 9));
    }

    [Fact]
    public void TypedGetters_DefaultsForEmptyAndUnparseable_BoolTrueValues_UnsupportedTypes()
    {
        // Three entries drive the fallback cases: an empty value, text that is no number, and 300,
        // which is too large for a byte.
        var section = new Section("S").SetString("empty", "").SetString("bad", "abc").SetString("big", "300");

        Assert.Equal("dflt", section.GetString("empty", "dflt"));
        Assert.Equal(4, section.GetInt("empty", 4));
        Assert.Equal(4, section.GetInt("bad", 4));
        // 300 does not fit in a byte, so GetByte returns the default 4 instead of wrapping or
        // throwing.
        Assert.Equal((byte)4, section.GetByte("big", 4));
        Assert.Equal(4.5, section.GetDouble("bad", 4.5));
        // With an unparseable value a nullable getter returns its default: 4 when one is given,
        // null otherwise.
        Assert.Equal(4, section.GetNullableInt("bad", 4));
        Assert.Null(section.GetNullableLong("bad"));
        Assert.Null(section.GetNullableDecimal("bad"));
        // Without a given default, an unparseable date reads as DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, section.GetDateTime("bad"));

        // Each of these five spellings reads as true.
        foreach (string value in new[] { "1", "true", "yes", "y", "on" })
        {
            Assert.True(section.SetString("flag", value).GetBoolean("flag"));
        }

        // TRUE in capitals is not in that list, so it reads false even with a default of true. An
        // empty value still returns the default, as the next line shows.
        Assert.False(section.SetString("flag", "TRUE").GetBoolean("flag", true));
        Assert.True(section.GetBoolean("empty", true));

        var concreteSection = (Section)section;
        // The generic helpers reject a number type of the wrong kind with ArgumentException, even
        // for a missing key whose lookup would otherwise give a default.
        Assert.Throws<ArgumentException>(() => concreteSection.GetIntegralNumber<float>("missing"));
        Assert.Throws<ArgumentException>(() => concreteSection.GetFloatingNumber<int>("missing"));
    }

    [Fact]
    public void SectionsAndEntries_AddTryGetRemove()
    {
        // AddSection returns the Ini for chaining, and its optional callback fills the new
        // section, here with entry k.
        IIni ini = new Ini("\n").AddSection("A").AddSection("B", s => s.AddEntry("k", "v"));

        // The Try forms report a duplicate or missing name with false instead of throwing.
        Assert.False(ini.TryAddSection("A"));
        Assert.True(ini.TryAddSection(new Section("C")));
        Assert.True(ini.HasSection("C"));
        Assert.True(ini.HasEntry("B", "k"));
        Assert.False(ini.HasEntry("Missing", "k"));
        Assert.True(ini.TryGetSection("B", out ISection b));
        // TryGetSection hands out the same object that GetSection returns, so edits through b
        // change the Ini.
        Assert.Same(b, ini.GetSection("B"));
        Assert.False(ini.TryGetSection("Missing", out _));

        // TryAddEntry leaves an existing entry unchanged, so k still holds v as checked below.
        Assert.False(b.TryAddEntry("k", "other"));
        Assert.True(b.TryAddEntry("k2", "v2"));
        Assert.Equal("v2", b.GetEntry("k2").Value);
        Assert.True(b.TryGetEntry("k", out IEntry entry));
        Assert.Equal("v", entry.Value);
        Assert.True(b.TryRemoveEntry("k2"));
        // A second removal of the same key finds nothing and returns false.
        Assert.False(b.TryRemoveEntry("k2"));
        b.RemoveEntry("k");
        Assert.False(b.HasEntry("k"));

        Assert.True(ini.TryRemoveSection("C"));
        ini.RemoveSection("A");
        Assert.Equal(new[] { "B" }, ini.SectionNames);
    }

    [Fact]
    public void SectionsAndEntries_NotFoundAndDuplicateExceptions()
    {
        // AddEntry with only a key creates entry k in A, which makes the later AddEntry of k a
        // duplicate.
        IIni ini = new Ini("\n").AddSection("A", s => s.AddEntry("k"));

        // Each exception carries the section name or entry key that caused it.
        Assert.Equal("A", Assert.Throws<DuplicateSectionException>(() => ini.AddSection("A")).Name);
        Assert.Throws<DuplicateSectionException>(() => ini.AddSection(new Section("A")));
        // Unlike the typed getters, the indexers throw on a missing section or entry.
        Assert.Equal("Z", Assert.Throws<SectionNotFoundException>(() => ini["Z"]).Name);
        Assert.Throws<SectionNotFoundException>(() => ini.GetSection("Z"));
        Assert.Throws<SectionNotFoundException>(() => ini.RemoveSection("Z"));
        Assert.Equal("k", Assert.Throws<DuplicateEntryException>(() => ini["A"].AddEntry("k")).Key);
        Assert.Equal("x", Assert.Throws<EntryNotFoundException>(() => ini["A"]["x"]).Key);
        Assert.Throws<EntryNotFoundException>(() => ini["A"].RemoveEntry("x"));
    }

    [Fact]
    public void ToString_RendersIniSectionAndEntry()
    {
        IIni ini = Ini.FromString("[A]\nk=v\nl=w\n[B]\nx=y", "\n");

        // Lines are joined by the LF terminator with none after the last, so the parsed text
        // renders back unchanged.
        Assert.Equal("[A]\nk=v\nl=w\n[B]\nx=y", ini.ToString());
        Assert.Equal("[B]\nx=y", ini["B"].ToString());
        Assert.Equal("x=y", ini["B"]["x"].ToString());
        // An Ini with no sections renders as an empty string.
        Assert.Equal(string.Empty, new Ini().ToString());
    }

    [Fact]
    public void ToString_UsesFirstEncryptorOfEntryThenSectionThenIni()
    {
        IIni ini = Ini.FromString("[A]\ne=1\ns=2\n[B]\ni=3", "\n");
        // Encryptors at three levels decide how each value is written. Entry e uses its own, s
        // falls back to section A's, and i in B, which has none, falls back to the Ini's.
        ini.Encryptor = new TestEncryptor("ini");
        ini["A"].Encryptor = new TestEncryptor("section");
        ini["A"]["e"].Encryptor = new TestEncryptor("entry");

        Assert.Equal("[A]\ne=entry(1)\ns=section(2)\n[B]\ni=ini(3)", ini.ToString());
        Assert.Equal("[A]\ne=entry(1)\ns=section(2)", ini["A"].ToString());
        Assert.Equal("e=entry(1)", ini["A"]["e"].ToString());
        // The stored Value stays plain; encoding applies only when text is rendered.
        Assert.Equal("1", ini["A"]["e"].Value);
    }

    [Fact]
    public void Copies_CloneIniSectionAndEntry_ToFileTakesSnapshot()
    {
        IIni ini = Ini.FromString("[A]\nk=v", "\n");

        // The cloned entry, section and Ini are separate objects, so changing the entry copy
        // leaves the original value v.
        var entryCopy = (IEntry)ini["A"]["k"].Clone();
        entryCopy.Value = "changed";
        var sectionCopy = (ISection)ini["A"].Clone();
        var iniCopy = (IIni)ini.Clone();

        Assert.Equal("v", ini.GetString("A", "k"));
        Assert.Equal("[A]\nk=v", sectionCopy.ToString());
        Assert.NotSame(ini["A"], sectionCopy);
        Assert.Equal(ini.ToString(), iniCopy.ToString());

        // Edits to a copy leave the original alone.
        sectionCopy.SetString("k", "changed").AddEntry("added");
        iniCopy.SetString("A", "k", "changed").AddSection("Added");
        Assert.Equal("[A]\nk=v", ini.ToString());

        // ToFile makes a file-bound copy at copy.ini as the Ini stands now. The section added
        // afterwards does not reach it, and its section A is a separate object.
        IIniFile file = ini.ToFile("copy.ini");
        ini.AddSection("Later");
        Assert.Equal("copy.ini", file.FilePath);
        Assert.Equal(new[] { "A" }, file.SectionNames);
        Assert.NotSame(ini["A"], file["A"]);
    }
}

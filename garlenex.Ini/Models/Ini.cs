using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using garlenex.Encryption;

using garlenex.Ini.Exceptions;
using garlenex.Ini.Contracts;
using garlenex.Ini.Utils;
using garlenex.Ini.InterfaceHelpers.Ini;


namespace garlenex.Ini.Models
{
    /// <summary>
    /// Ini container class to create a new Ini file or parse an ini-string to a IIni object
    /// </summary>
    public class Ini : IIni, IStringGetterSetter, IBoolGetterSetter, IByteGetterSetter, IShortGetterSetter, IIntGetterSetter, ILongGetterSetter, IFloatGetterSetter, IDoubleGetterSetter, IDecimalGetterSetter, IDateTimeGetterSetter, IOptionallyEncryptorAware, ICloneable, IEnumerable<ISection>
    {
        protected IDictionary<string, ISection> _sections;


        /// <summary>
        /// Creates a new, empty Ini object
        /// </summary>
        /// <returns>An <c>Ini</c> instance</returns>
        public static IIni New
        {
            // Each read creates a separate empty instance with the default terminator.
            get { return new Ini(); }
        }


        /// <summary>
        /// Ini file line terminator to be used
        /// </summary>
        public string LineTerminator { get; set; }

        /// <summary>
        /// Retrieves all known section names
        /// </summary>
        public IEnumerable<string> SectionNames
        {
            get { return _sections.Keys; }
        }

        /// <summary>
        /// Retrieves all section objects
        /// </summary>
        public IEnumerable<ISection> Sections
        {
            get { return _sections.Values; }
        }

        /// <summary>
        /// Section accessor
        /// </summary>
        /// <param name="section">Section name</param>
        /// <returns>An <see cref="ISection"/> instance</returns>
        public ISection this[string section]
        {
            get
            {
                // A missing section throws SectionNotFoundException. Use TryGetSection or
                // HasSection for optional names.
                if (_sections.TryGetValue(section, out ISection returnSection))
                    return returnSection;

                throw new SectionNotFoundException(section);
            }
        }


        public IEncryptor Encryptor { get; set; }

        public bool HasEncryptor
        {
            get { return Encryptor != null; }
        }


        public Ini(string lineTerminator = null)
        {
            _sections = new Dictionary<string, ISection>();
            // A null terminator means Environment.NewLine. An empty string is kept as given.
            LineTerminator = (lineTerminator != null) ? lineTerminator : Environment.NewLine;
        }


        /// <summary>
        /// Gets an Ini object from a string
        /// </summary>
        /// <param name="iniContents">Key/value pairs describing a set of ini file sections</param>
        /// <param name="lineTerminator">Ini-content line terminator</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public static T FromString<T>(string iniContents, string lineTerminator = null)
        {
            // The cast throws InvalidCastException unless T is compatible with the returned Ini.
            return (T)FromString(iniContents, lineTerminator);
        }


        /// <summary>
        /// Pare ini-contents string back into an Ini-instance
        /// </summary>
        /// <param name="iniContents">Key/value pairs describing a set of ini file sections</param>
        /// <param name="lineTerminator">Ini-content line terminator</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public static IIni FromString(string iniContents, string lineTerminator = null)
        {
            var parsedFile = new Ini(lineTerminator);
            // Splitting only on the configured terminator means that with the default
            // Environment.NewLine on Windows ("\r\n"), content using bare "\n" stays one long
            // line. StringSplitOptions.None keeps empty lines, which the length check below then
            // skips.
            string[] iniContentLines = iniContents.Split(new string[] { parsedFile.LineTerminator }, StringSplitOptions.None);
            ISection section = null;

            int lineCount = iniContentLines.Length;
            // String.Split always returns at least one element, even for an empty string, so this
            // early return only guards the loop's precondition.
            if (lineCount == 0)
                return parsedFile;
            for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                string iniLine = iniContentLines[lineIndex];
                // Lines shorter than 3 characters are dropped before any other test. This is why
                // "[]" never becomes a section with an empty name, and why one- or two-character
                // entries such as "a=" are ignored.
                if (iniLine.Length < 3)
                    continue;

                // The entry test runs before the section test, so any line containing '=' is read
                // as an entry. A header such as "[a=b]" is treated as key "[a" with value "b]",
                // not as a section.
                if (IsEntryLine(iniLine, out int eqSign))
                {
                    // Entries that appear before the first section header have no section to hold
                    // them and are discarded.
                    if (section == null)
                        continue;

                    // The split is at the first '=', so later '=' characters belong to the value.
                    // For "a=b=c" the key is "a" and the value is "b=c". Keys and values are not
                    // trimmed, so "Port = 21" gives key "Port " and value " 21".
                    string srcKey = iniLine.Substring(0, eqSign);
                    // The value length is the line length minus the key length minus one for the
                    // '='. For "Port=3306" (9 characters, '=' at index 4) the count is 9 - 4 - 1 =
                    // 4, giving "3306".
                    string srcVal = iniLine.Substring(eqSign + 1,
                        (iniLine.Length - srcKey.Length) - 1);
                    section.AddEntry(srcKey, srcVal);

                    // When the final line is an entry, the section is stored here. The
                    // TryAddSection after the loop then sees the name already present and returns
                    // false instead of adding it twice.
                    if (lineIndex == (lineCount - 1)) parsedFile.AddSection(section);
                }
                else if (IsSectionLine(iniLine))
                {
                    string sectionName = GetLineSectionName(iniLine);
                    // The finished section is stored only when the next header arrives. AddSection
                    // throws DuplicateSectionException, so content that repeats a section name
                    // fails to parse here. Load, by contrast, merges repeated sections.
                    if (section != null) parsedFile.AddSection(section);

                    // Each parsed section takes the parser's terminator so it serialises
                    // consistently with the container.
                    section = new Section(sectionName, parsedFile.LineTerminator);
                }
            }

            // Stores the last section when the content ends with a header or a skipped line.
            // TryAdd makes this a no-op if the last-line branch already stored it.
            if (section != null)
                parsedFile.TryAddSection(section);

            return parsedFile;
        }


        /// <summary>
        /// Evaluates a line of text to indicate whether its an entry line or not (Key=Value)
        /// </summary>
        /// <param name="line">Source line to evaluate</param>
        /// <param name="equalSignIndex">The char postion where the equals sign appears</param>
        /// <returns><c>True</c> if the line itself is a true INI Entry</returns>
        internal static bool IsEntryLine(string line, out int equalSignIndex)
        {
            // Only the presence of '=' is tested, so "=x" counts as an entry with an empty key.
            equalSignIndex = line.IndexOf('=');
            return equalSignIndex != -1;
        }

        /// <summary>
        /// Evaluates a line of text to indicate whether its a section definition line or not ([SectionName])
        /// </summary>
        /// <param name="line">Source line to evaluate</param>
        /// <returns><c>True</c> if the line itself is a section name line</returns>
        internal static bool IsSectionLine(string line)
        {
            // The line must start with '[' and end with ']' exactly. Leading or trailing
            // whitespace, or a trailing comment, makes the line neither a section nor an entry,
            // and it is skipped.
            return line.StartsWith("[") && line.EndsWith("]");
        }


        /// <summary>
        /// Extracts a section name from a given fule line
        /// </summary>
        /// <param name="line">Line that contains the section name</param>
        /// <returns>Whatever is between the first and last characters of a line (hopefully the name of a section)</returns>
        public static string GetLineSectionName(string line)
        {
            // Strips the first and last characters: "[Db]" gives "Db". A line shorter than 2
            // characters makes Substring throw. The parsers avoid this by skipping lines shorter
            // than 3 first.
            return line.Substring(1, line.Length - 2);
        }

        /// <summary>
        /// Extracts a value name from a given file line
        /// </summary>
        /// <param name="line">Line that contains a entry name</param>
        /// <returns>Whatever is before the first index of '=' (hopefully the key of an ini-entry)</returns>
        public static string GetLineKey(string line)
        {
            var equalsSignTokenIndex = line.IndexOf('=');

            if (equalsSignTokenIndex != -1)
            {
                // Everything before the first '=' is returned untrimmed. A line without '=' yields
                // an empty key rather than an error.
                return line.Substring(0, equalsSignTokenIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Extracts a value from a given file line
        /// </summary>
        /// <param name="line">Line that contains a value with a specified entry name</param>
        /// <returns>Whatever is between the first index of '=' and end of the line (hopefully the value)</returns>
        public static string GetLineValue(string line)
        {
            var equalsSignTokenIndex = line.IndexOf('=');
            if (equalsSignTokenIndex != -1)
            {
                var entryName = line.Substring(0, equalsSignTokenIndex);
                // This uses the same arithmetic as the parsers: for "User=root" the key length is
                // 4, so the count is 9 - 4 - 1 = 4, giving "root".
                var count = line.Length - entryName.Length - 1;

                return line.Substring(equalsSignTokenIndex + 1, count);
            }
            return string.Empty;
        }


        public bool SectionExists(string name)
        {
           // Behaves the same as HasSection; both are plain key lookups.
           return _sections.ContainsKey(name);
        }


        /// <summary>
        /// Set the Ini file line terminator
        /// </summary>
        /// <param name="lineTerminator">Character(s) to be used</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni WithLineTerminator(string lineTerminator)
        {
            // Only future output and future sections use the new terminator. Sections that already
            // exist keep the terminator they were created with.
            LineTerminator = lineTerminator;

            return this;
        }
        

        public bool HasSection(string name)
        {
            return _sections.ContainsKey(name);
        }

        public bool HasEntry(string section, string key)
        {
            // A missing section reports false rather than throwing.
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.HasEntry(key);

            return false;
        }


        /// <summary>
        /// Adds a new instance of <see cref="Section"/> to the current Ini file, returns itself, no callback fn.
        /// </summary>
        /// <param name="name">Ini-Section name</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni AddSection(string name)
        {
            // The name is checked before the Section is built, so a duplicate leaves the container
            // unchanged.
            if (_sections.ContainsKey(name))
                throw new DuplicateSectionException(name);
            
            var newSection = new Section(name, LineTerminator);
            _sections.Add(name, newSection);

            return this;
        }
        /// <summary>
        /// Adds a new instance of <see cref="Section"/> to the current Ini file, returns itself, accepts a callback fn to register additional entries as needed.
        /// </summary>
        /// <param name="name">Ini-Section name</param>
        /// <param name="registerEntriesFn">Callback function so at will can register additional entries if need be</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni AddSection(string name, Action<ISection> registerEntriesFn = null)
        {
            // The duplicate check runs before the callback, so the callback never runs for a name
            // that would be rejected.
            ThrowOnDuplicateSection(name);
            var newSection = new Section(name, LineTerminator);
            // The callback runs before the section is stored. If it throws, the section is never
            // added.
            registerEntriesFn?.Invoke(newSection);
            _sections.Add(name, newSection);

            return this;
        }

        /// <summary>
        /// Adds a new instance of <see cref="Section"/> to the current Ini file, returns itself
        /// </summary>
        /// <param name="section">An <see cref="ISection"/> instance</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni AddSection(ISection section)
        {
            // Keys on section.Name at the time of the call. Renaming the section afterwards does
            // not update its dictionary key.
            ThrowOnDuplicateSection(section.Name);
            _sections.Add(section.Name, section);
            return this;
        }

        /// <summary>
        /// Adds a new instance of <see cref="Section"/> to the current Ini file, returns itself, accepts a callback fn to register additional entries as needed.
        /// </summary>
        /// <param name="section">An <see cref="ISection"/> instance</param>
        /// <param name="registerEntriesFn">Callback function so at will can register additional entries if need be</param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni AddSection(ISection section, Action<ISection> registerEntriesFn = null)
        {
            ThrowOnDuplicateSection(section.Name);
            // The callback may change section.Name. The duplicate check has already used the old
            // name, so a changed name can make the Add below throw ArgumentException instead of
            // DuplicateSectionException.
            registerEntriesFn?.Invoke(section);
            _sections.Add(section.Name, section);

            return this;
        }


        /// <summary>
        /// Will thrown an exception if the section already exists
        /// </summary>
        /// <param name="sectionName">Section name</param>
        protected void ThrowOnDuplicateSection(string sectionName)
        {
            if (_sections.ContainsKey(sectionName))
                throw new DuplicateSectionException(sectionName);
        }

        
        public bool TryAddSection(string name)
        {
            // The new section takes the current terminator. It is discarded if the name already
            // exists.
            return TryAddSection(new Section(name, LineTerminator));
        }

        public bool TryAddSection(ISection section)
        {
            // Dictionary.TryAdd is an extension from
            // System.Collections.Generic.CollectionExtensions. It returns false instead of
            // throwing on a duplicate name, and existing sections are kept.
            return _sections.TryAdd(section.Name, section);
        }


        /// <summary>
        /// Retrieves a given section object
        /// </summary>
        /// <param name="name">Section name</param>
        /// <returns>An <see cref="ISection"/> instance</returns>
        public ISection GetSection(string name)
        {
            if (_sections.TryGetValue(name, out ISection result))
                return result;

            throw new SectionNotFoundException(name);
        }

        public bool TryGetSection(string name, out ISection section)
        {
            if (_sections.TryGetValue(name, out ISection found))
            {
                section = found;
                return true;
            }

            section = null;
            return false;
        }


        /// <summary>
        /// Removes section from the current/relevant Ini instance
        /// </summary>
        /// <param name="name">Section name</param>
        public void RemoveSection(string name)
        {
            // Unlike TryRemoveSection, a missing name is reported as SectionNotFoundException.
            if (!_sections.Remove(name))
                throw new SectionNotFoundException(name);
        }

        public bool TryRemoveSection(string name)
        {
            return _sections.Remove(name);
        }


        /// <summary>
        /// Flushes the current Ini object to an new <see cref="IIniFile"/> representative instance
        /// </summary>
        /// <param name="filePath">Location for the new object to be locared at</param>
        /// <returns>An <c>IIniFile</c> instance</returns>
        public IIniFile ToFile(string filePath = IniFile.DefaultConfigFileName)
        {
            // The file starts empty and receives clones of each section, so later edits to this
            // Ini do not reach the returned file, and vice versa.
            var file = new IniFile(filePath);
            
            foreach (KeyValuePair<string, ISection> section in _sections)
            {
                // Sections are keyed by their Name property rather than the dictionary key, so a
                // section renamed after being added is stored under its new name in the file.
                file._sections.Add(section.Value.Name, (ISection)section.Value.Clone());
            }
            
            return file;
        }


        public IIni Load(string text)
        {
            // Parses into this instance rather than a new one. Existing sections are kept, and
            // repeated names are merged instead of rejected.
            var iniContentLines = text.Split(new[] { LineTerminator }, StringSplitOptions.None);
            ISection section = null;
            var loadedSections = new HashSet<ISection>();

            int lineCount = iniContentLines.Length;
            if (lineCount == 0)
                return this;
            for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                string iniLine = iniContentLines[lineIndex];
                
                // skip comment lines
                if (iniLine.Length > 0)
                {
                    // Only '#' or ';' in the very first character marks a comment. Indented
                    // comments fall through to the normal entry or section tests.
                    switch (iniLine[0])
                    {
                        case '#':
                        case ';':
                            continue;
                    }
                }


                if (iniLine.Length < 3)
                    continue;

                // As in FromString, a line with '=' is an entry even if it is bracketed, and
                // entries before the first header are dropped.
                if (IsEntryLine(iniLine, out int eqSign))
                {
                    if (section != null)
                    {
                        string srcKey = iniLine.Substring(0, eqSign);
                        string srcVal = iniLine.Substring(eqSign + 1, (iniLine.Length - srcKey.Length) - 1);
                        // SetString is used instead of AddEntry, so a key that already exists in a
                        // reused or repeated section is overwritten.
                        section.SetString(srcKey, srcVal);

                        if (lineIndex == (lineCount - 1))
                            TryAddSection(section);
                    }
                }
                else if (IsSectionLine(iniLine))
                {
                    // The previous section is stored only if its name is not yet present. A
                    // section reused from the dictionary is already there and is not added again.
                    if (section != null && !_sections.ContainsKey(section.Name))
                        AddSection(section);

                    string sectionName = GetLineSectionName(iniLine);
                    // TryGetValue sets section to null on a miss, which the next check relies on
                    // to create a fresh section.
                    _sections.TryGetValue(sectionName, out section);
                    if (section == null)
                        section = new Section(sectionName, LineTerminator);
                    loadedSections.Add(section);

                }
            }

            // Stores the last section if the text ended without a following header. TryAdd ignores
            // a section that is already present.
            if (section != null)
                TryAddSection(section);

            foreach (ISection loadedSection in loadedSections)
            {
                // allow extra functionality for known section names, once their entries are parsed
                switch (loadedSection)
                {
                    case LoginSection loginSection:
                        loginSection.User = loginSection.GetString(loginSection.UserKey, LoginSection.DefaultUser);
                        loginSection.Password = loginSection.GetString(loginSection.PasswordKey, LoginSection.DefaultPassword);
                        break;
                    case DatabaseSection dbSection:
                        dbSection.Host = dbSection.GetString(dbSection.HostKey, DatabaseSection.DefaultHost);
                        dbSection.Port = dbSection.GetInt(dbSection.PortKey, DatabaseSection.DefaultPort);
                        dbSection.Database = dbSection.GetString(dbSection.DatabaseKey, DatabaseSection.DefaultDatabase);
                        dbSection.User = dbSection.GetString(dbSection.UserKey, DatabaseSection.DefaultUser);
                        dbSection.Password = dbSection.GetString(dbSection.PasswordKey, DatabaseSection.DefaultPassword);
                        break;
                    case FtpSection ftpSection:
                        ftpSection.Host = ftpSection.GetString(ftpSection.HostKey, FtpSection.DefaultHost);
                        ftpSection.Port = ftpSection.GetInt(ftpSection.PortKey, FtpSection.DefaultPort);
                        ftpSection.Path = ftpSection.GetString(ftpSection.PathKey, FtpSection.DefaultPath);
                        ftpSection.User = ftpSection.GetString(ftpSection.UserKey, FtpSection.DefaultUser);
                        ftpSection.Password = ftpSection.GetString(ftpSection.PasswordKey, FtpSection.DefaultPassword);
                        break;
                    case MailSection mailSection:
                        mailSection.Host = mailSection.GetString(mailSection.HostKey, MailSection.DefaultHost);
                        mailSection.Port = mailSection.GetInt(mailSection.PortKey, MailSection.DefaultPort);
                        mailSection.User = mailSection.GetString(mailSection.UserKey, MailSection.DefaultUser);
                        mailSection.Password = mailSection.GetString(mailSection.PasswordKey, MailSection.DefaultPassword);
                        mailSection.Sender = mailSection.GetString(mailSection.SenderKey, MailSection.DefaultSender);
                        mailSection.UseSsl = mailSection.GetBoolean(mailSection.UseSslKey, MailSection.DefaultUseSsl);
                        break;
                }
            }

            return this;
        }


        /// <summary>
        /// String entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default string to be returned instead</param>
        /// <returns>The requested Ini string entry</returns>
        public string GetString(string section, string key, string defaultValue = "")
        {
            // A missing section and a missing key both yield defaultValue. Only the section lookup
            // happens here; key handling belongs to the section.
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetString(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// String entry setter. Entries are typecast to string before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetString(string section, string key, string value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetString(key, value);
                return this;
            }

            // Setting a value in an unknown section creates that section with this container's
            // terminator. Setters never throw for a missing section.
            sectionObj = new Section(section, LineTerminator).SetString(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// String entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default string to be returned instead</param>
        /// <returns>The requested Ini string entry</returns>
        public string GetNullableString(string section, string key, string defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableString(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// String entry setter. Entries are typecast to string before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableString(string section, string key, string value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableString(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableString(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Bool entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default bool to be returned instead</param>
        /// <returns>The requested Ini bool entry</returns>
        public bool GetBoolean(string section, string key, bool defaultValue = false)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetBoolean(key, defaultValue);
            
            return defaultValue;
        }


        /// <summary>
        /// Bool entry setter. Entries are typecast to bool before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetBoolean(string section, string key, bool value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetBoolean(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetBoolean(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Bool entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default bool to be returned instead</param>
        /// <returns>The requested Ini bool entry</returns>
        public bool? GetNullableBoolean(string section, string key, bool? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableBoolean(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Bool entry setter. Entries are typecast to bool before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableBoolean(string section, string key, bool? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableBoolean(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableBoolean(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Byte entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default int to be returned instead</param>
        /// <returns>The requested Ini byte entry</returns>
        public byte GetByte(string section, string key, byte defaultValue = 0)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetByte(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Byte entry setter. Entries are typecast to byte before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetByte(string section, string key, byte value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetByte(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetByte(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Byte entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default int to be returned instead</param>
        /// <returns>The requested Ini byte entry</returns>
        public byte? GetNullableByte(string section, string key, byte? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableByte(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Byte entry setter. Entries are typecast to byte before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableByte(string section, string key, byte? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableByte(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableByte(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Short entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default short to be returned instead</param>
        /// <returns>The requested Ini short entry</returns>
        public short GetShort(string section, string key, short defaultValue = 0)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetShort(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Short entry setter. Entries are typecast to short before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetShort(string section, string key, short value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetShort(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetShort(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Short entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default short to be returned instead</param>
        /// <returns>The requested Ini short entry</returns>
        public short? GetNullableShort(string section, string key, short? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableShort(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Short entry setter. Entries are typecast to short before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableShort(string section, string key, short? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableShort(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableShort(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Int entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default int to be returned instead</param>
        /// <returns>The requested Ini int entry</returns>
        public int GetInt(string section, string key, int defaultValue = 0)
        {
            if(_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetInt(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Int entry setter. Entries are typecast to int before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetInt(string section, string key, int value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetInt(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetInt(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Int entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default int to be returned instead</param>
        /// <returns>The requested Ini int entry</returns>
        public int? GetNullableInt(string section, string key, int? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableInt(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Int entry setter. Entries are typecast to int before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableInt(string section, string key, int? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableInt(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableInt(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Long entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default long to be returned instead</param>
        /// <returns>The requested Ini long entry</returns>
        public long GetLong(string section, string key, long defaultValue = 0)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetLong(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Long entry setter. Entries are typecast to long before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetLong(string section, string key, long value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetLong(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetLong(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Long entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default long to be returned instead</param>
        /// <returns>The requested Ini long entry</returns>
        public long? GetNullableLong(string section, string key, long? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableLong(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Long entry setter. Entries are typecast to long before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableLong(string section, string key, long? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableLong(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableLong(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Float entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default float to be returned instead</param>
        /// <returns>The requested Ini float entry</returns>
        public float GetFloat(string section, string key, float defaultValue = 0f)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetFloat(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Float entry setter. Entries are typecast to float before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetFloat(string section, string key, float value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetFloat(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetFloat(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Float entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default float to be returned instead</param>
        /// <returns>The requested Ini float entry</returns>
        public float? GetNullableFloat(string section, string key, float? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableFloat(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Float entry setter. Entries are typecast to float before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableFloat(string section, string key, float? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableFloat(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableFloat(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Double entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default double to be returned instead</param>
        /// <returns>The requested Ini double entry</returns>
        public double GetDouble(string section, string key, double defaultValue = 0f)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetDouble(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Double entry setter. Entries are typecast to double before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetDouble(string section, string key, double value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetDouble(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetDouble(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Double entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default double to be returned instead</param>
        /// <returns>The requested Ini double entry</returns>
        public double? GetNullableDouble(string section, string key, double? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableDouble(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Double entry setter. Entries are typecast to double before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableDouble(string section, string key, double? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableDouble(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableDouble(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Decimal entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default decimal to be returned instead</param>
        /// <returns>The requested Ini decimal entry</returns>
        public decimal GetDecimal(string section, string key, decimal defaultValue = 0)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetDecimal(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Decimal entry setter. Entries are typecast to decimal before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetDecimal(string section, string key, decimal value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetDecimal(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetDecimal(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Decimal entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default decimal to be returned instead</param>
        /// <returns>The requested Ini decimal entry</returns>
        public decimal? GetNullableDecimal(string section, string key, decimal? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableDecimal(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// Decimal entry setter. Entries are typecast to decimal before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableDecimal(string section, string key, decimal? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableDecimal(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableDecimal(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// DateTime entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default DateTime to be returned instead</param>
        /// <returns>The requested Ini DateTime entry</returns>
        public DateTime GetDateTime(string section, string key, DateTime? defaultValue = null)
        {
            // When the section exists, the nullable default is passed through, and the section
            // decides what a null default means.
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetDateTime(key, defaultValue);

            // When the section is missing and no default is given, DateTime.MinValue is returned.
            if(!defaultValue.HasValue)
                return DateTime.MinValue;

            return defaultValue.Value;
        }


        /// <summary>
        /// DateTime entry setter. Entries are typecast to DateTime before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetDateTime(string section, string key, DateTime value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetDateTime(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetDateTime(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// DateTime entry getter
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="defaultValue">If the section and/or entry is unknown, a default DateTime to be returned instead</param>
        /// <returns>The requested Ini DateTime entry</returns>
        public DateTime? GetNullableDateTime(string section, string key, DateTime? defaultValue = null)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
                return sectionObj.GetNullableDateTime(key, defaultValue);

            return defaultValue;
        }


        /// <summary>
        /// DateTime entry setter. Entries are typecast to DateTime before they are set
        /// </summary>
        /// <param name="section">Section name</param>
        /// <param name="key">Entry key name</param>
        /// <param name="value">Entry value to set</param>
        /// <returns>An <c>Ini</c> instance</returns>

        public IIni SetNullableDateTime(string section, string key, DateTime? value)
        {
            if (_sections.TryGetValue(section, out ISection sectionObj))
            {
                sectionObj.SetNullableDateTime(key, value);
                return this;
            }

            sectionObj = new Section(section, LineTerminator).SetNullableDateTime(key, value);
            _sections.Add(section, sectionObj);
            return this;
        }


        /// <summary>
        /// Adds, or updates, a LoginSection to the Ini object, if already present, the section will be reinitialized with the new values
        /// </summary>
        /// <param name="sectionName">Section name (defaults to Login)</param>
        /// <param name="userKey">Entry key (defaults to User)</param>
        /// <param name="passwordKey">Entry key (defaults to Password)</param>
        /// <param name="passwordEncryptor">An instance of <see cref="IEncryptor"/></param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni WithLoginSection(
            string sectionName = LoginSection.DefaultSectionName,
            string userKey = LoginSection.DefaultUserKey, string passwordKey = LoginSection.DefaultPasswordKey,
            IEncryptor passwordEncryptor = null)
        {
            // A missing section is created as the specialised type with the given keys and
            // encryptor.
            if (!_sections.TryGetValue(sectionName, out ISection section))
            {
                section = new LoginSection(sectionName, userKey, passwordKey, passwordEncryptor);

                _sections.Add(sectionName, section);
                return this;
            }

            // The cast throws InvalidCastException if a section with this name already exists as a
            // different type, for example a plain Section created by a setter or by Load.
            var loginSec = (LoginSection)section;
            loginSec.UserKey = userKey;
            loginSec.PasswordKey = passwordKey;
            // The encryptor is attached through the section's indexer with the new password key.
            // How a key that is not yet present is handled depends on the section's indexer.
            loginSec[passwordKey].Encryptor = passwordEncryptor;
            return this;
        }

        /// <summary>
        /// Adds, or updates, a DatabaseSection to the Ini object, if already present, the section will be reinitialized with the new values
        /// </summary>
        /// <param name="sectionName">Section name (defaults to Database)</param>
        /// <param name="hostKey">Entry key (defaults to Host)</param>
        /// <param name="portKey">Entry key (defaults to Port)</param>
        /// <param name="databaseKey">Entry key (defaults to Name)</param>
        /// <param name="userKey">Entry key (defaults to User)</param>
        /// <param name="passwordKey">Entry key (defaults to Password)</param>
        /// <param name="passwordEncryptor">An instance of <see cref="IEncryptor"/></param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni WithDatabaseSection(
            string sectionName = DatabaseSection.DefaultSectionName, string hostKey = DatabaseSection.DefaultHostKey,
            string portKey = DatabaseSection.DefaultPortKey, string databaseKey = DatabaseSection.DefaultDatabaseKey,
            string userKey = DatabaseSection.DefaultUserKey, string passwordKey = DatabaseSection.DefaultPasswordKey,
            IEncryptor passwordEncryptor = null)
        {
            if (!_sections.TryGetValue(sectionName, out ISection section))
            {
                section = new DatabaseSection(sectionName,
                    hostKey, portKey, databaseKey, userKey, passwordKey,
                    passwordEncryptor);

                _sections.Add(sectionName, section);
                return this;
            }

            // As with the login section, an existing section of another type makes this cast
            // throw.
            var dbSec = (DatabaseSection)section;
            dbSec.HostKey = hostKey;
            dbSec.PortKey = portKey;
            dbSec.DatabaseKey = databaseKey;
            dbSec.UserKey = userKey;
            dbSec.PasswordKey = passwordKey;
            dbSec[passwordKey].Encryptor = passwordEncryptor;
            return this;
        }

        /// <summary>
        /// Adds, or updates, a FtpSection to the Ini object, if already present, the section will be reinitialized with the new values
        /// </summary>
        /// <param name="sectionName">Section name (defaults to Ftp)</param>
        /// <param name="hostKey">Entry key (defaults to Host)</param>
        /// <param name="portKey">Entry key (defaults to Port)</param>
        /// <param name="pathKey">Entry key (defaults to Path)</param>
        /// <param name="userKey">Entry key (defaults to User)</param>
        /// <param name="passwordKey">Entry key (defaults to Password)</param>
        /// <param name="passwordEncryptor">An instance of <see cref="IEncryptor"/></param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni WithFtpSection(
            string sectionName = FtpSection.DefaultSectionName, string hostKey = FtpSection.DefaultHostKey,
            string portKey = FtpSection.DefaultPortKey, string pathKey = FtpSection.DefaultPathKey,
            string userKey = FtpSection.DefaultUserKey, string passwordKey = FtpSection.DefaultPasswordKey,
            IEncryptor passwordEncryptor = null)
        {
            if (!_sections.TryGetValue(sectionName, out ISection section))
            {
                section = new FtpSection(sectionName,
                    hostKey, portKey, pathKey, userKey, passwordKey,
                    passwordEncryptor);

                _sections.Add(sectionName, section);
                return this;
            }

            // An existing section under this name must already be an FtpSection, or the cast
            // throws.
            var ftpSec = (FtpSection)section;
            ftpSec.HostKey = hostKey;
            ftpSec.PortKey = portKey;
            ftpSec.PathKey = pathKey;
            ftpSec.UserKey = userKey;
            ftpSec.PasswordKey = passwordKey;
            ftpSec[passwordKey].Encryptor = passwordEncryptor;
            return this;
        }

        /// <summary>
        /// Adds, or updates, a MailSection to the Ini object, if already present, the section will be reinitialized with the new values
        /// </summary>
        /// <param name="sectionName">Section name (defaults to Mail)</param>
        /// <param name="hostKey">Entry key (defaults to Host)</param>
        /// <param name="portKey">Entry key (defaults to Port)</param>
        /// <param name="userKey">Entry key (defaults to User)</param>
        /// <param name="passwordKey">Entry key (defaults to Password)</param>
        /// <param name="senderKey">Entry key (defaults to Sender)</param>
        /// <param name="useSslKey">Entry key (defaults to Ssl)</param>
        /// <param name="passwordEncryptor">An instance of <see cref="IEncryptor"/></param>
        /// <returns>An <c>Ini</c> instance</returns>
        public IIni WithMailSection(
            string sectionName = MailSection.DefaultSectionName, string hostKey = MailSection.DefaultHostKey,
            string portKey = MailSection.DefaultPortKey, string userKey = MailSection.DefaultUserKey,
            string passwordKey = MailSection.DefaultPasswordKey, string senderKey = MailSection.DefaultSenderKey,
            string useSslKey = MailSection.DefaultUseSslKey,
            IEncryptor passwordEncryptor = null)
        {
            if (!_sections.TryGetValue(sectionName, out ISection section))
            {
                section = new MailSection(sectionName,
                    hostKey, portKey, userKey, passwordKey, senderKey, useSslKey,
                    passwordEncryptor);

                _sections.Add(sectionName, section);
                return this;
            }

            // An existing section under this name must already be a MailSection, or the cast
            // throws.
            var smtpSec = (MailSection)section;
            smtpSec.HostKey = hostKey;
            smtpSec.PortKey = portKey;
            smtpSec.UserKey = userKey;
            smtpSec.PasswordKey = passwordKey;
            smtpSec.SenderKey = senderKey;
            smtpSec.UseSslKey = useSslKey;
            smtpSec[passwordKey].Encryptor = passwordEncryptor;
            return this;
        }


        /// <summary>
        /// Creates a shallow copy of a <see cref="IIni"/> object
        /// </summary>
        /// <returns>An <c>Ini</c> instance</returns>
        public object Clone()
        {
            // The clone gets its own cloned sections, so edits to either Ini do not reach the other.
            var clone = (Ini)MemberwiseClone();
            clone._sections = _sections.ToDictionary(section => section.Key, section => (ISection)section.Value.Clone());
            return clone;
        }


        /// <summary>
        /// Retrieves a string representation of the current <see cref="IIni"/> instance contents
        /// </summary>
        /// <returns>An ini formatted string</returns>
        public override string ToString()
        {
            // An empty container serialises to an empty string, not a blank line.
            if (_sections.Count == 0)
                return string.Empty;

            int iniSecLast = _sections.Count - 1;
            var sb = new StringBuilder();
            for (int iniSec = 0; iniSec < _sections.Count; iniSec++)
            {
                // Sections are written in dictionary enumeration order, which is not guaranteed to
                // match the order they were added. ElementAt re-enumerates on each pass, so the
                // loop is quadratic in the number of sections.
                var sectionObj = Sections.ElementAt(iniSec);
                // Each header is always followed by a terminator. A section with no entries
                // therefore produces a blank line before the next header.
                sb.Append("[" + sectionObj.Name + "]" + LineTerminator);

                int entrySegLast = sectionObj.Entries.Count - 1;
                for (int entrySeg = 0; entrySeg < sectionObj.Entries.Count; entrySeg++)
                {
                    var entry = sectionObj.Entries.ElementAt(entrySeg);
                    string entryStr;
                    // Encryption precedence is entry, then section, then container. Only the first
                    // encryptor found is applied, and values are never encrypted twice.
                    if (entry.HasEncryptor)
                        entryStr = entry.Key + "=" + entry.Encryptor.Encode(entry.Value);
                    else if (sectionObj.HasEncryptor)
                        entryStr = entry.Key + "=" + sectionObj.Encryptor.Encode(entry.Value);
                    else if (HasEncryptor)
                        entryStr = entry.Key + "=" + Encryptor.Encode(entry.Value);
                    else
                        entryStr = entry.Key + "=" + entry.Value;

                    // No terminator follows the last entry, and the section terminator below
                    // supplies the line break. The output therefore never ends with a terminator.
                    // For example, two sections give "[A]\r\nk=v\r\n[B]\r\nx=y".
                    if (entrySeg != entrySegLast)
                        sb.Append(entryStr + LineTerminator);
                    else
                        sb.Append(entryStr);
                }

                // Only one terminator is placed between sections, so there is no blank line
                // between a section's last entry and the next header.
                if (iniSec != iniSecLast)
                    sb.Append(LineTerminator);
            }
 
            return sb.ToString();
        }


        public IEnumerator<ISection> GetEnumerator()
        {
            // The enumerator yields sections in the same order as Sections. Changing the
            // dictionary during enumeration throws InvalidOperationException.
            foreach (var section in _sections)
                yield return section.Value;
        }

        /// <summary>
        /// The non-generic enumerator mirrors the generic one so both see the same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var section in _sections)
                yield return section.Value;
        }
    }
}

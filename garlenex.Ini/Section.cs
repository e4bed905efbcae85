/*
 * Keeps one named group of key/value entries as text in a dictionary and offers typed read and
 * write methods over them. Each getter looks up the entry and returns the caller's default when
 * the key is missing, the text is empty or parsing fails. Each setter formats the value as text
 * and either updates the existing entry or adds a new one. The numeric methods go through generic
 * helpers that check the requested type against static type sets and pick a parser from static
 * tables by the type's runtime name. ToString renders a bracketed header and key=value lines,
 * encoding values through an entry's encryptor or else the section's.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using garlenex.Encryption;
using garlenex.Ini.Contracts;
using garlenex.Ini.Exceptions;
using garlenex.Ini.InterfaceHelpers.Sections;
using garlenex.Ini.Models;
using garlenex.Ini.Utils;

namespace garlenex.Ini;

public class Section :
    PropertyChangedBase,
    ISection,
    INotifyPropertyChanged,
    IStringGetterSetter,
    IBoolGetterSetter,
    IByteGetterSetter,
    IShortGetterSetter,
    IIntGetterSetter,
    ILongGetterSetter,
    IFloatGetterSetter,
    IDoubleGetterSetter,
    IDecimalGetterSetter,
    IDateTimeGetterSetter,
    IOptionallyEncryptorAware,
    ICloneable,
    IEnumerable<IEntry>,
    IEnumerable
{
    #region Static Variables

    /// <summary>
    /// GetBoolean and GetNullableBoolean count text as true only on an exact match with a member of
    /// this set. The default string comparer is case-sensitive, so "TRUE" or "Yes" read as false,
    /// as does any other non-empty text such as "2". SetBoolean writes "1" or "0", and both read
    /// back correctly.
    /// </summary>
    private static readonly HashSet<string> _trueValues = new()
                                                          {"1", "true", "yes", "y", "on"};

    /// <summary>
    /// The generic integral helpers accept only these types. The check compares the exact Type, so
    /// enums and char are rejected, and callers unwrap Nullable first. Each member's Type.Name is a
    /// key in _integralTypesToConverter, which is how the parser is found; typeof(int).Name, for
    /// example, is "Int32".
    /// </summary>
    private static readonly HashSet<Type> _integralTypes = new()
                                                           {
                                                               typeof(sbyte),
                                                               typeof(byte),
                                                               typeof(short),
                                                               typeof(ushort),
                                                               typeof(int),
                                                               typeof(uint),
                                                               typeof(long),
                                                               typeof(ulong)
                                                           };

    /// <summary>
    /// Parsers keyed by Type.Name. Each TryParse uses the current culture and the parser's default
    /// number style. It returns the parsed number boxed, or else hands back the given default
    /// object unchanged. Out-of-range or malformed text therefore yields the default instead of
    /// throwing: "300" for Byte and "1,000" for Int32 both fail to parse.
    /// </summary>
    private static readonly IDictionary<string, Func<string, object, object>> _integralTypesToConverter = new
        Dictionary<string, Func<string, object, object>>()
        {
            {
                "SByte", (value, defaultValue) =>
                         {
                             if (sbyte.TryParse(
                                     value,
                                     out sbyte retVal
                                 ))
                             {
                                 return retVal;
                             }

                             return defaultValue;
                         }
            },
            {
                "Byte", (value, defaultValue) =>
                        {
                            if (byte.TryParse(
                                    value,
                                    out byte retVal
                                ))
                            {
                                return retVal;
                            }

                            return defaultValue;
                        }
            },
            {
                "Int16", (value, defaultValue) =>
                         {
                             if (short.TryParse(
                                     value,
                                     out short retVal
                                 ))
                             {
                                 return retVal;
                             }

                             return defaultValue;
                         }
            },
            {
                "UInt16", (value, defaultValue) =>
                          {
                              if (ushort.TryParse(
                                      value,
                                      out ushort retVal
                                  ))
                              {
                                  return retVal;
                              }

                              return defaultValue;
                          }
            },
            {
                "Int32", (value, defaultValue) =>
                         {
                             if (int.TryParse(
                                     value,
                                     out int retVal
                                 ))
                             {
                                 return retVal;
                             }

                             return defaultValue;
                         }
            },
            {
                "UInt32", (value, defaultValue) =>
                          {
                              if (uint.TryParse(
                                      value,
                                      out uint retVal
                                  ))
                              {
                                  return retVal;
                              }

                              return defaultValue;
                          }
            },
            {
                "Int64", (value, defaultValue) =>
                         {
                             if (long.TryParse(
                                     value,
                                     out long retVal
                                 ))
                             {
                                 return retVal;
                             }

                             return defaultValue;
                         }
            },
            {
                "UInt64", (value, defaultValue) =>
                          {
                              // Text with a minus sign, such as "-1", does not parse as UInt64 and
                              // yields the default.
                              if (ulong.TryParse(
                                      value,
                                      out ulong retVal
                                  ))
                              {
                                  return retVal;
                              }

                              return defaultValue;
                          }
            }
        };

    /// <summary>
    /// The floating helpers accept only these types. Their Type.Name values (Single, Double,
    /// Decimal) match the keys of _floatingTypesToConverter.
    /// </summary>
    private static readonly HashSet<Type> _floatingTypes = new()
                                                           {typeof(float), typeof(double), typeof(decimal)};

    /// <summary>
    /// Float and double parsing accept exponents and thousands separators by default, but decimal's
    /// default style has no exponent. So "1e3" reads as 1000 through GetDouble but falls back to
    /// the default through GetDecimal. The decimal separator comes from the current culture, the
    /// same culture the setters format with.
    /// </summary>
    private static readonly IDictionary<string, Func<string, object, object>> _floatingTypesToConverter = new
        Dictionary<string, Func<string, object, object>>()
        {
            {
                "Single", (value, defaultValue) =>
                          {
                              if (float.TryParse(
                                      value,
                                      out float retVal
                                  ))
                              {
                                  return retVal;
                              }

                              return defaultValue;
                          }
            },

            {
                "Decimal", (value, defaultValue) =>
                           {
                               if (decimal.TryParse(
                                       value,
                                       out decimal retVal
                                   ))
                               {
                                   return retVal;
                               }

                               return defaultValue;
                           }
            },

            {
                "Double", (value, defaultValue) =>
                          {
                              if (double.TryParse(
                                      value,
                                      out double retVal
                                  ))
                              {
                                  return retVal;
                              }

                              return defaultValue;
                          }
            }
        };

    #endregion

    #region Object Variables

    /// <summary>
    /// Entries keyed by their key text, using the default string comparer, so "host" and "Host" are
    /// distinct keys. Derived sections read it directly. Apart from the constructors, only Clone
    /// assigns a new dictionary.
    /// </summary>
    protected IDictionary<string, IEntry> _entries { get; private set; }
    private string _name;
    /// <summary>
    /// ToString writes this text after the header and between entry lines, but not after the final
    /// entry line.
    /// </summary>
    private string _lineTerminator;

    #endregion

    #region Ctors

    public Section()
    {
        _name = string.Empty;
        _lineTerminator = Environment.NewLine;
        _entries = new Dictionary<string, IEntry>();
    }

    public Section(string name)
    {
        _name = name;
        _lineTerminator = Environment.NewLine;
        _entries = new Dictionary<string, IEntry>();
    }

    /// <summary>
    /// A call with only a name binds to the one-parameter constructor above, because C# prefers the
    /// overload that needs no omitted optional argument; both leave the same state. A null
    /// lineTerminator falls back to Environment.NewLine.
    /// </summary>
    public Section(
        string name,
        string? lineTerminator = null
    )
    {
        _name = name;
        _lineTerminator = lineTerminator ?? Environment.NewLine;
        _entries = new Dictionary<string, IEntry>();
    }

    public Section(
        string name,
        Action<ISection> registerEntriesFn,
        string? lineTerminator = null
    )
    {
        _name = name;
        _lineTerminator = lineTerminator ?? Environment.NewLine;
        _entries = new Dictionary<string, IEntry>();
        // The callback runs last, after _entries exists, so it can add entries through this
        // section. When a derived class passes such a callback, it runs before the derived
        // constructor body.
        registerEntriesFn(this);
    }

    #endregion

    #region Object Properties

    /// <summary>
    /// Also the header text in ToString; assigning an equal name raises nothing.
    /// </summary>
    public string Name
    {
        get => _name;
        set
        {
            if (_name == value)
            {
                return;
            }

            _name = value;
            NotifyOfPropertyChange(nameof(Name));
        }
    }

    public string LineTerminator
    {
        get => _lineTerminator;
        set
        {
            if (_lineTerminator == value)
            {
                return;
            }

            _lineTerminator = value;
            NotifyOfPropertyChange(nameof(LineTerminator));
        }
    }

    /// <summary>
    /// Both are live views over _entries rather than snapshots, so later additions and removals
    /// show through. Entries gives the order in which ToString writes lines.
    /// </summary>
    public IEnumerable<string> Keys => _entries.Keys;
    public ICollection<IEntry> Entries => _entries.Values;

    /// <summary>
    /// A missing key throws EntryNotFoundException here, whereas GetEntry returns null. There is no
    /// setter, so entries are added through AddEntry or the Set methods.
    /// </summary>
    [SuppressMessage(
        "Design",
        "CA1065:Нельзя создавать исключения в неожиданных расположениях"
    )]
    public IEntry this[string key]
    {
        get
        {
            if (!_entries.TryGetValue(
                    key,
                    out IEntry? retVal
                ))
            {
                throw new EntryNotFoundException(key);
            }

            return retVal;
        }
    }

    /// <summary>
    /// Section-wide fallback that ToString uses only for entries without an encryptor of their own.
    /// </summary>
    public IEncryptor? Encryptor { get; set; }
    public bool HasEncryptor => Encryptor != null;

    #endregion

    #region IDictionary Members

    public bool HasEntry(string key) => _entries.ContainsKey(key);

    /// <summary>
    /// An existing key throws DuplicateEntryException and keeps its old value, whereas SetString
    /// replaces it. Returns this so calls chain: section.AddEntry("a").AddEntry("b") creates two
    /// empty entries.
    /// </summary>
    [SuppressMessage(
        "Design",
        "CA1062:Проверить аргументы или открытые методы"
    )]
    [SuppressMessage(
        "Design",
        "CA1065:Нельзя создавать исключения в неожиданных расположениях"
    )]
    public ISection AddEntry(
        string key,
        string value = ""
    )
    {
        if (!_entries.TryAdd(
                key,
                new Entry(
                    key,
                    value
                )
            ))
        {
            throw new DuplicateEntryException(key);
        }

        return this;
    }

    /// <summary>
    /// Same add-if-absent rule as AddEntry, but a duplicate key returns false instead of throwing.
    /// </summary>
    public bool TryAddEntry(
        string key,
        string value = ""
    ) =>
        _entries.TryAdd(
            key,
            new Entry(
                key,
                value
            )
        );

    public IEntry? GetEntry(string key)
    {
        _entries.TryGetValue(
            key,
            out IEntry? retVal
        );

        return retVal;
    }

    public bool TryGetEntry(
        string key,
        out IEntry? entry
    )
    {
        if (_entries.TryGetValue(
                key,
                out IEntry? retVal
            ))
        {
            entry = retVal;

            return true;
        }

        entry = default;

        return false;
    }

    /// <summary>
    /// Throws EntryNotFoundException when nothing was removed; TryRemoveEntry reports the same
    /// outcome as a bool.
    /// </summary>
    [SuppressMessage(
        "Design",
        "CA1065:Нельзя создавать исключения в неожиданных расположениях"
    )]
    public void RemoveEntry(string key)
    {
        if (!_entries.Remove(key))
        {
            throw new EntryNotFoundException(key);
        }
    }

    public bool TryRemoveEntry(string key) =>
        _entries.Remove(key);

    /// <summary>
    /// MemberwiseClone copies every field as is. The clone therefore shares the Encryptor object
    /// and the PropertyChanged handlers inherited from PropertyChangedBase, so handlers attached to
    /// the original before cloning also hear the clone's notifications. Each entry is copied
    /// through its own Clone method.
    /// </summary>
    public object Clone()
    {
        Section retVal = (Section)MemberwiseClone();
        // The clone gets its own entries, so edits to either section do not reach the other.
        retVal._entries = _entries.ToDictionary(entry => entry.Key, entry => (IEntry)entry.Value.Clone());

        return retVal;
    }

    #endregion

    #region Object Methods

    public override string ToString()
    {
        StringBuilder retVal = new StringBuilder();

        retVal.Append("[" + Name + "]" + LineTerminator);

        // Index of the final entry; it is -1 when there are none, and then the loop body never
        // runs.
        int max = Entries.Count - 1;

        for (int i = 0; i < Entries.Count; i++)
        {
            var entry = Entries.ElementAt(index: i);
            string line;

            // An entry's own encryptor takes precedence over the section's. Only when neither
            // exists is the stored value written verbatim. Encoding happens only in the produced
            // text; entry.Value itself is not reassigned.
            if (entry.HasEncryptor)
            {
                line = entry.Key + "=" + entry.Encryptor!.Encode(
                    entry.Value
                );
            }
            else if (HasEncryptor)
            {
                line = entry.Key + "=" + this.Encryptor!.Encode(
                    entry.Value
                );
            }
            else
            {
                line = entry.Key + "=" + entry.Value;
            }

            if (i != max)
            {
                retVal.Append(line + LineTerminator);
            }
            else
            {
                retVal.Append(line);
            }
        }

        return retVal.ToString();
    }

    #endregion

    #region Enumerator

    /// <summary>
    /// Yields entry values lazily from the live dictionary. Adding a new key while a loop over the
    /// section is running makes the Dictionary enumerator throw InvalidOperationException.
    /// </summary>
    public IEnumerator<IEntry> GetEnumerator()
    {
        foreach (var x in _entries)
        {
            yield return x.Value;
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        foreach (var x in _entries)
        {
            yield return x.Value;
        }
    }

    #endregion

    #region String Interface

    /// <summary>
    /// A missing key and empty text are treated alike and both return defaultValue, so an entry set
    /// to "" cannot be told apart from an absent one. With a Name entry whose text is empty,
    /// GetString("Name", "main") returns "main".
    /// </summary>
    [SuppressMessage(
        "Design",
        "CA1054:URI-типизированные параметры не должны называться \"строка\""
    )]
    public string GetString(
        string key,
        string defaultValue = ""
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        return value.Value != string.Empty ? value.Value : defaultValue;
    }

    [SuppressMessage(
        "Design",
        "CA1054:URI-типизированные параметры не должны называться \"строка\""
    )]
    public ISection SetString(
        string key,
        string value
    )
    {
        // Updates the existing entry object in place rather than replacing it, so anything
        // attached to it, such as an encryptor, stays attached; a new key gets a fresh entry. All
        // the Set methods below follow this update-or-add pattern. None of them raises
        // PropertyChanged; derived properties notify themselves.
        if (_entries.TryGetValue(
                key,
                out var entry
            ))
        {
            entry.Value = value;
        }
        else
        {
            entry = new Entry(
                key,
                value
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    /// <summary>
    /// Like GetString, but the default may be null, so a missing or empty entry reads as null
    /// unless a default is given.
    /// </summary>
    [SuppressMessage(
        "Design",
        "CA1054:URI-типизированные параметры не должны называться \"строка\""
    )]
    public string? GetNullableString(
        string key,
        string? defaultValue = null
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        return value.Value != string.Empty ? value.Value : defaultValue;
    }

    [SuppressMessage(
        "Design",
        "CA1054:URI-типизированные параметры не должны называться \"строка\""
    )]
    public ISection SetNullableString(
        string key,
        string? value
    )
    {
        // Null is stored as empty text, which GetNullableString reads back as its default, so null
        // round-trips when the default is null.
        string newValue = value ?? string.Empty;

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    #endregion

    #region Bool Methods

    public bool GetBoolean(
        string key,
        bool defaultValue = false
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        // "yes" and "on" read as true; "no" and "Yes" read as false; empty text reads as
        // defaultValue.
        return value.Value == string.Empty ? defaultValue : _trueValues.Contains(value.Value);
    }

    public ISection SetBoolean(
        string key,
        bool value
    )
    {
        // Writes the "1"/"0" form, so the spelling previously stored, such as "yes", is replaced.
        string stringifiedValue = value ? "1" : "0";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = stringifiedValue;
        }
        else
        {
            entry = new Entry(
                key,
                stringifiedValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    public bool? GetNullableBoolean(
        string key,
        bool? defaultValue = null
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        return value.Value == string.Empty ? defaultValue : _trueValues.Contains(value.Value);
    }

    public ISection SetNullableBoolean(
        string key,
        bool? value
    )
    {
        // Null becomes empty text, which GetNullableBoolean returns as its default, null unless
        // another is given.
        string stringifiedValue = !value.HasValue ? string.Empty : (value.Value ? "1" : "0");

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = stringifiedValue;
        }
        else
        {
            entry = new Entry(
                key,
                stringifiedValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    #endregion

    #region Byte Methods

    /// <summary>
    /// The Byte, Short, Int and Long methods only delegate. T is inferred from the argument: byte
    /// here, byte? for the nullable getter, and byte for the nullable setter, whose parameter is
    /// T?. The generic helpers below do the work.
    /// </summary>
    public byte GetByte(
        string key,
        byte defaultValue = byte.MinValue
    ) =>
        GetIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetByte(
        string key,
        byte value
    ) =>
        SetIntegralNumber(
            key,
            value
        );

    public byte? GetNullableByte(
        string key,
        byte? defaultValue = null
    ) =>
        GetNullableIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetNullableByte(
        string key,
        byte? value
    ) =>
        SetNullableIntegralNumber(
            key,
            value
        );

    #endregion

    #region Short Methods

    public short GetShort(
        string key,
        short defaultValue = 0
    ) =>
        GetIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetShort(
        string key,
        short value
    ) =>
        SetIntegralNumber(
            key,
            value
        );

    public short? GetNullableShort(
        string key,
        short? defaultValue = null
    ) =>
        GetNullableIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetNullableShort(
        string key,
        short? value
    ) =>
        SetNullableIntegralNumber(
            key,
            value
        );

    #endregion

    #region Int Methods

    public int GetInt(
        string key,
        int defaultValue = 0
    ) =>
        GetIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetInt(
        string key,
        int value
    ) =>
        SetIntegralNumber(
            key,
            value
        );

    public int? GetNullableInt(
        string key,
        int? defaultValue = null
    ) =>
        GetNullableIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetNullableInt(
        string key,
        int? value
    ) =>
        SetNullableIntegralNumber(
            key,
            value
        );

    #endregion

    #region Long Methods

    public long GetLong(
        string key,
        long defaultValue = 0L
    ) =>
        GetIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetLong(
        string key,
        long value
    ) =>
        SetIntegralNumber(
            key,
            value
        );

    public long? GetNullableLong(
        string key,
        long? defaultValue = null
    ) =>
        GetNullableIntegralNumber(
            key,
            defaultValue
        );

    public ISection SetNullableLong(
        string key,
        long? value
    ) =>
        SetNullableIntegralNumber(
            key,
            value
        );

    #endregion

    #region Float Methods

    /// <summary>
    /// Float, Decimal and Double delegate to the floating helpers the same way, so they share the
    /// parsing rules of _floatingTypesToConverter.
    /// </summary>
    public float GetFloat(
        string key,
        float defaultValue = 0.0f
    ) =>
        GetFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetFloat(
        string key,
        float value
    ) =>
        SetFloatingNumber(
            key,
            value
        );

    public float? GetNullableFloat(
        string key,
        float? defaultValue = null
    ) =>
        GetNullableFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetNullableFloat(
        string key,
        float? value
    ) =>
        SetNullableFloatingNumber(
            key,
            value
        );

    #endregion

    #region Decimal Methods

    public decimal GetDecimal(
        string key,
        decimal defaultValue = 0M
    ) =>
        GetFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetDecimal(
        string key,
        decimal value
    ) =>
        SetFloatingNumber(
            key,
            value
        );

    public decimal? GetNullableDecimal(
        string key,
        decimal? defaultValue = null
    ) =>
        GetNullableFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetNullableDecimal(
        string key,
        decimal? value
    ) =>
        SetNullableFloatingNumber(
            key,
            value
        );

    #endregion

    #region Double Methods

    public double GetDouble(
        string key,
        double defaultValue = 0.0
    ) =>
        GetFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetDouble(
        string key,
        double value
    ) =>
        SetFloatingNumber(
            key,
            value
        );

    public double? GetNullableDouble(
        string key,
        double? defaultValue = null
    ) =>
        GetNullableFloatingNumber(
            key,
            defaultValue
        );

    public ISection SetNullableDouble(
        string key,
        double? value
    ) =>
        SetNullableFloatingNumber(
            key,
            value
        );

    #endregion

    #region Datetime Methods

    /// <summary>
    /// Missing, empty and unparseable text all give defaultValue, or DateTime.MinValue when no
    /// default is passed. Parsing uses the current culture, so text written in another culture's
    /// date format may fall back to the default.
    /// </summary>
    public DateTime GetDateTime(
        string key,
        DateTime? defaultValue = null
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue ?? DateTime.MinValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue ?? DateTime.MinValue;
        }

        if (DateTime.TryParse(
                value.Value,
                out DateTime parsedValue
            ))
        {
            return parsedValue;
        }

        return defaultValue ?? DateTime.MinValue;
    }

    public ISection SetDateTime(
        string key,
        DateTime value
    )
    {
        // Formatted with the current culture's default DateTime format, the culture GetDateTime
        // parses with. The round trip therefore relies on the culture being the same at write and
        // read.
        string newValue = $"{value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    /// <summary>
    /// Same steps as GetDateTime without the MinValue fallback, so a failed read yields
    /// defaultValue itself, possibly null.
    /// </summary>
    public DateTime? GetNullableDateTime(
        string key,
        DateTime? defaultValue = null
    )
    {
        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue;
        }

        if (DateTime.TryParse(
                value.Value,
                out DateTime parsedValue
            ))
        {
            return parsedValue;
        }

        return defaultValue;
    }

    public ISection SetNullableDateTime(
        string key,
        DateTime? value = null
    )
    {
        // Null is written as empty text, which both DateTime getters treat as missing.
        string newValue = value == null ? string.Empty : $"{value.Value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    #endregion

    #region Integral Number Methods

    /// <summary>
    /// Returns the underlying type for Nullable&lt;X&gt; and the type itself otherwise. It works
    /// from the static type argument, not the value, so a null argument still works: int? gives
    /// Int32, and int also gives Int32. The argument only drives type inference.
    /// </summary>
    private static Type GetTypeBehindNullable<T>(T nullable)
    {
        var type = typeof(T);
        var underlyingType = Nullable.GetUnderlyingType(type);

        return underlyingType == null ? type : underlyingType;
    }

    /// <summary>
    /// The type check comes first, so an unsupported T throws ArgumentException even when the key
    /// is absent. A found, non-empty value is parsed by the converter chosen by type.Name, and
    /// Convert.ChangeType turns the boxed result into T. GetInt("Port") on "3306" returns 3306. On
    /// "99999999999", int.TryParse overflows, so the boxed defaultValue comes back.
    /// </summary>
    [SuppressMessage("Design", "MA0051:Method is too long")]
    public T GetIntegralNumber<T>(
        string key,
        T defaultValue = default
    )
        where T : struct
    {
        var type = typeof(T);

        CheckForIntegralNumberType(type);

        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue;
        }

        return (T)Convert.ChangeType(
            _integralTypesToConverter[type.Name](
                value.Value,
                defaultValue
            ),
            type
        );
    }

    /// <summary>
    /// The check runs before any write, so a rejected type leaves the entries untouched. The
    /// interpolation formats with the current culture, matching the culture the getters parse with.
    /// </summary>
    public ISection SetIntegralNumber<T>(
        string key,
        T value
    )
        where T : struct
    {
        CheckForIntegralNumberType(typeof(T));

        string newValue = $"{value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    /// <summary>
    /// Same steps as GetIntegralNumber with the floating tables. With a period as the culture's
    /// decimal separator, GetDecimal on "2.5" returns 2.5m; on "abc" it returns defaultValue.
    /// </summary>
    [SuppressMessage("Design", "MA0051:Method is too long")]
    public T GetFloatingNumber<T>(
        string key,
        T defaultValue = default
    )
        where T : struct
    {
        var type = typeof(T);

        CheckForFloatingNumberType(type);

        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue;
        }

        return (T)Convert.ChangeType(
            _floatingTypesToConverter[type.Name](
                value.Value,
                defaultValue
            ),
            type
        );
    }

    public ISection SetFloatingNumber<T>(
        string key,
        T value
    )
        where T : struct
    {
        CheckForFloatingNumberType(typeof(T));

        string newValue = $"{value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    /// <summary>
    /// T has no struct constraint here and is normally a nullable type such as int?. The underlying
    /// type is resolved first and used for the check, the converter lookup and the conversion.
    /// Passing defaultValue as object boxes a null int? into a null reference, which is what makes
    /// parsedValue null below.
    /// </summary>
    [SuppressMessage("Design", "MA0051:Method is too long")]
    public T GetNullableIntegralNumber<T>(
        string key,
        T defaultValue = default
    )
    {
        var type = GetTypeBehindNullable(defaultValue);

        CheckForIntegralNumberType(type);

        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue;
        }

        // An unparseable value gives the caller's default, which may be null.
        object? parsedValue = _integralTypesToConverter[type.Name](
            value.Value,
            defaultValue!
        );

        // ChangeType yields the underlying type boxed, and the cast unboxes it into T. With T int?
        // and text "12", the Int32 converter returns boxed 12, ChangeType keeps Int32, and the
        // cast gives 12 as int?.
        return parsedValue == null ? defaultValue : (T)Convert.ChangeType(
            parsedValue,
            type
        );
    }

    /// <summary>
    /// Same steps as GetNullableIntegralNumber, using the floating type set and converters.
    /// </summary>
    [SuppressMessage("Design", "MA0051:Method is too long")]
    public T GetNullableFloatingNumber<T>(
        string key,
        T defaultValue = default
    )
    {
        var type = GetTypeBehindNullable(defaultValue);

        CheckForFloatingNumberType(type);

        if (!_entries.TryGetValue(
                key,
                out IEntry? value
            ))
        {
            return defaultValue;
        }

        if (value.Value == string.Empty)
        {
            return defaultValue;
        }

        // An unparseable value gives the caller's default, which may be null.
        object? parsedValue = _floatingTypesToConverter[type.Name](
            value.Value,
            defaultValue!
        );

        return parsedValue == null ? defaultValue : (T)Convert.ChangeType(
            parsedValue,
            type
        );
    }

    /// <summary>
    /// T is the underlying struct, e.g. int when called with int?. GetTypeBehindNullable sees T?
    /// and unwraps it back to T for the check. Null is stored as empty text, so
    /// SetNullableInt("Port", null) renders as "Port=" in ToString and reads back as the getter's
    /// default.
    /// </summary>
    public ISection SetNullableIntegralNumber<T>(
        string key,
        T? value
    )
        where T : struct
    {
        CheckForIntegralNumberType(GetTypeBehindNullable(value));

        string newValue = value == null ? string.Empty : $"{value.Value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    public ISection SetNullableFloatingNumber<T>(
        string key,
        T? value
    )
        where T : struct
    {
        CheckForFloatingNumberType(GetTypeBehindNullable(value));

        string newValue = value == null ? string.Empty : $"{value.Value}";

        if (_entries.TryGetValue(
                key,
                out IEntry? entry
            ))
        {
            entry.Value = newValue;
        }
        else
        {
            entry = new Entry(
                key,
                newValue
            );

            _entries.Add(
                key,
                entry
            );
        }

        return this;
    }

    /// <summary>
    /// Throws ArgumentException with a message listing the accepted type names from _integralTypes,
    /// for example when char or an enum type reaches the integral helpers.
    /// </summary>
    private static void CheckForIntegralNumberType(Type type)
    {
        if (!_integralTypes.Contains(type))
        {
            throw new ArgumentException(
                "Please only pass integral number types, available ones: `" + string.Join(
                    ",",
                    _integralTypes.Select(
                        x => x.Name
                    )
                ) + "`"
            );
        }
    }

    /// <summary>
    /// Same rule for floating types, so an integral type such as Int32 reaching a floating helper
    /// is rejected.
    /// </summary>
    private static void CheckForFloatingNumberType(Type type)
    {
        if (!_floatingTypes.Contains(type))
        {
            throw new ArgumentException(
                "Please only pass floating number types, available ones: `" + string.Join(
                    ",",
                    _floatingTypes.Select(
                        x => x.Name
                    )
                ) + "`"
            );
        }
    }

    #endregion
}

/*
 * Presets a Section for database connection settings. The constructor seeds host, port, database
 * name, user and password entries with defaults under configurable keys, and can attach an
 * encryptor to the password entry. Each property reads and writes its entry through the key in the
 * matching key property. A setter writes and raises PropertyChanged only when the new value
 * differs from what the getter currently reads.
 */
using garlenex.Encryption;
using garlenex.Ini.Contracts;

namespace garlenex.Ini.Models;

public class DatabaseSection : Section, IDatabaseSection
{
    public const string DefaultSectionName = "Database";
    public const string DefaultHost = "127.0.0.1";
    public const string DefaultHostKey = "Host";

    public const int DefaultPort = 3306;
    public const string DefaultPortKey = "Port";

    public const string DefaultDatabase = "";
    public const string DefaultDatabaseKey = "Name";

    public const string DefaultUser = "root";
    public const string DefaultUserKey = "User";

    public const string DefaultPassword = "";
    public const string DefaultPasswordKey = "Password";

    /// <summary>
    /// The constructor sets these keys. Changing one later points its property at another entry:
    /// HostKey = "Server" makes Host use the "Server" entry, while the seeded "Host" entry stays in
    /// the section.
    /// </summary>
    public string? HostKey { get; set; }
    public string? PortKey { get; set; }
    public string? DatabaseKey { get; set; }
    public string? UserKey { get; set; }
    public string? PasswordKey { get; set; }

    public string Host
    {
        get => GetString(
            HostKey!,
            defaultValue: string.Empty
        );
        set
        {
            if (GetString(
                    HostKey!,
                    defaultValue: string.Empty
                ) == value)
            {
                return;
            }

            SetString(
                HostKey!,
                value
            );

            // The notified name is the constant, not HostKey, so listeners see "Host" even when
            // the entry key differs. User and Password follow the same rule.
            NotifyOfPropertyChange(DefaultHostKey);
        }
    }

    public int Port
    {
        // The fallback is 0, not DefaultPort, so missing, empty or unparseable text reads as 0.
        // With stored text "abc", assigning Port = 0 matches the getter in the check below and
        // leaves "abc" in place.
        get => GetInt(
            PortKey!,
            defaultValue: 0
        );
        set
        {
            if (GetInt(
                    PortKey!,
                    defaultValue: 0
                ) == value)
            {
                return;
            }

            SetInt(
                PortKey!,
                value
            );

            NotifyOfPropertyChange(DefaultPortKey);
        }
    }

    public string Database
    {
        get => GetString(
            DatabaseKey!,
            defaultValue: string.Empty
        );
        set
        {
            if (GetString(
                    DatabaseKey!,
                    defaultValue: string.Empty
                ) == value)
            {
                return;
            }

            SetString(
                DatabaseKey!,
                value
            );

            // Notified under the property's own name, as DefaultDatabaseKey is "Name".
            NotifyOfPropertyChange(nameof(Database));
        }
    }

    public string User
    {
        get => GetString(
            UserKey!,
            defaultValue: string.Empty
        );
        set
        {
            if (GetString(
                    UserKey!,
                    defaultValue: string.Empty
                ) == value)
            {
                return;
            }

            SetString(
                UserKey!,
                value
            );

            NotifyOfPropertyChange(DefaultUserKey);
        }
    }

    public string Password
    {
        get => GetString(
            PasswordKey!,
            defaultValue: string.Empty
        );
        set
        {
            if (GetString(
                    PasswordKey!,
                    defaultValue: string.Empty
                ) == value)
            {
                return;
            }

            SetString(
                PasswordKey!,
                value
            );

            NotifyOfPropertyChange(DefaultPasswordKey);
        }
    }

    /// <summary>
    /// Seeds entries in the order host, port, database, user, password. If two key arguments are
    /// equal, the later default wins: userKey equal to hostKey leaves that entry as "root".
    /// </summary>
    public DatabaseSection(
        string name = DefaultSectionName,
        string hostKey = DefaultHostKey,
        string portKey = DefaultPortKey,
        string databaseKey = DefaultDatabaseKey,
        string userKey = DefaultUserKey,
        string passwordKey = DefaultPasswordKey,
        IEncryptor? passwordEncryptor = null
    ) : base(name)
    {
        HostKey = hostKey;
        PortKey = portKey;
        DatabaseKey = databaseKey;
        PasswordKey = passwordKey;
        UserKey = userKey;

        SetString(
            hostKey,
            DefaultHost
        );

        SetInt(
            portKey,
            DefaultPort
        );

        SetString(
            databaseKey,
            DefaultDatabase
        );

        SetString(
            userKey,
            DefaultUser
        );

        SetString(
            passwordKey,
            DefaultPassword
        );

        // Must follow the seeding of the password entry, because the dictionary indexer throws
        // KeyNotFoundException for a missing key. Later Password assignments update this same
        // entry object, so the encryptor stays attached. When it is null, ToString falls back to
        // the section's own Encryptor.
        _entries[passwordKey].Encryptor = passwordEncryptor;
    }
}

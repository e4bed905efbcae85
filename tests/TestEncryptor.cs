using garlenex.Encryption;

namespace Tests;

/// <summary>
/// Marks each encoded value with a tag, so a test sees which encryptor wrote it.
/// </summary>
internal sealed class TestEncryptor(string tag) : IEncryptor
{
    public string Encode(string value) => $"{tag}({value})";
}

/*
 * Extension methods on a file path string that write, append and read text asynchronously, using
 * UTF-8 when no encoding is given. Each method wraps the file in a StreamWriter or StreamReader
 * declared with using. The file is therefore closed when the method's task completes, including on
 * failure.
 */
using System.Text;

namespace garlenex.Ini.Utils;

public static class FileUtils
{
    public static async Task WriteAllTextAsync(
        this string filePath,
        string text,
        Encoding? encoding = null
    )
    {
        // Encoding.UTF8 emits a byte order mark, which StreamWriter writes at the start of the
        // newly created file.
        encoding ??= Encoding.UTF8;

        // FileMode.Create truncates an existing file or creates a new one. The stream is disposed
        // together with the writer that wraps it.
        var outputFileStream = File.Open(
            filePath,
            FileMode.Create
        );
        using var outputStreamWriter = new StreamWriter(
            outputFileStream,
            encoding
        );

        await outputStreamWriter.WriteAsync(text).ConfigureAwait(continueOnCapturedContext: false);
        await outputStreamWriter.FlushAsync().ConfigureAwait(continueOnCapturedContext: false);
    }

    public static async Task<IList<string>> ReadAllLinesAsync(
        this string filePath,
        Encoding? encoding = null
    )
    {
        encoding ??= Encoding.UTF8;

        // FileMode.Open throws FileNotFoundException when the file is absent.
        var inputFileStream = File.Open(
            filePath,
            FileMode.Open
        );
        using var inputStreamReader = new StreamReader(
            inputFileStream,
            encoding
        );

        var retVal = new List<string>();
        string? line;

        // ReadLineAsync strips line terminators and returns null at end of file, so an empty file
        // yields an empty list.
        while ((line = await inputStreamReader.ReadLineAsync().ConfigureAwait(continueOnCapturedContext: false)) != null)
        {
            retVal.Add(line);
        }

        return retVal;
    }

    public static async Task AppendAllTextAsync(
        this string filePath,
        string text,
        Encoding? encoding = null
    )
    {
        encoding ??= Encoding.UTF8;

        using var outputStreamWriter = new StreamWriter(
            filePath,
            append: true,
            encoding
        );

        await outputStreamWriter.WriteAsync(text).ConfigureAwait(continueOnCapturedContext: false);
        await outputStreamWriter.FlushAsync().ConfigureAwait(continueOnCapturedContext: false);
    }

    public static async Task<string> ReadAllTextAsync(
        this string filePath,
        Encoding? encoding = null
    )
    {
        encoding ??= Encoding.UTF8;

        using var inputStreamReader = new StreamReader(
            filePath,
            encoding
        );

        return await inputStreamReader.ReadToEndAsync().ConfigureAwait(continueOnCapturedContext: false);
    }
}

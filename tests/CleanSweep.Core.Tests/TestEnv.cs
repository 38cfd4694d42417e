// Environment variables are process-wide, and the tests point them at temp folders.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CleanSweep.Core.Tests;

/// <summary>
/// A temp folder that stands in for the Windows locations a test needs: variables such as
/// TEMP or LOCALAPPDATA are pointed into it, and stubs/ goes first on PATH with its state in
/// here. Everything is put back on dispose.
/// </summary>
public sealed class TestEnv : IDisposable
{
    private readonly Dictionary<string, string?> _saved = new();

    public string Root { get; } = Directory.CreateTempSubdirectory("cleansweep-").FullName;

    public TestEnv()
    {
        var stubs = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "stubs");
        Set("PATH", Path.GetFullPath(stubs) + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        Set("CLEANSWEEP_STUB_STATE", Dir("stub-state"));
    }

    /// <summary>Points a variable at a folder under the root (created) and returns it.</summary>
    public string Var(string name, string relative) => Set(name, Dir(relative));

    public string Set(string name, string value)
    {
        if (!_saved.ContainsKey(name)) _saved[name] = Environment.GetEnvironmentVariable(name);
        Environment.SetEnvironmentVariable(name, value);
        return value;
    }

    public string Dir(string relative) => Directory.CreateDirectory(Path.Combine(Root, relative)).FullName;

    /// <summary>Writes a file of <paramref name="bytes"/> bytes (or the given text) under the root.</summary>
    public string File(string relative, int bytes = 100, string? text = null)
    {
        var path = Path.Combine(Root, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        if (text is not null) System.IO.File.WriteAllText(path, text);
        else System.IO.File.WriteAllBytes(path, new byte[bytes]);
        return path;
    }

    public string StubState(string name) => Path.Combine(Root, "stub-state", name + ".json");

    public void Dispose()
    {
        foreach (var (name, value) in _saved) Environment.SetEnvironmentVariable(name, value);
        try { Directory.Delete(Root, recursive: true); } catch (IOException) { }
    }
}

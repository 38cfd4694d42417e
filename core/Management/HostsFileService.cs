namespace CleanSweep.Core.Management;

/// <summary>The system hosts file (%SystemRoot%\System32\drivers\etc\hosts).</summary>
public static class HostsFileService
{
    internal static string HostsPath => Path.Combine(
        Environment.GetEnvironmentVariable("SystemRoot") ?? @"C:\Windows", "System32", "drivers", "etc", "hosts");

    /// <summary>The file's text; empty when there is none yet.</summary>
    public static string Read()
    {
        try { return File.Exists(HostsPath) ? File.ReadAllText(HostsPath) : ""; }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return "# " + ex.Message; }
    }

    /// <summary>Writes the text as typed, after copying the current file to hosts.bak.</summary>
    public static (bool Ok, string Message) Save(string text)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HostsPath)!);
            if (File.Exists(HostsPath)) File.Copy(HostsPath, HostsPath + ".bak", overwrite: true);
            File.WriteAllText(HostsPath, text);
            return (true, "Hosts file saved. The previous version is in hosts.bak.");
        }
        catch (UnauthorizedAccessException)
        {
            return (false, "Saving the hosts file needs administrator rights. Restart the app as administrator.");
        }
        catch (IOException ex)
        {
            return (false, "Could not save the hosts file: " + ex.Message);
        }
    }
}

namespace CleanSweep.Core.Management;

/// <summary>Reads the program file out of a Windows command line.</summary>
internal static class CommandLine
{
    /// <summary>
    /// The executable of <c>"C:\Program Files\App\app.exe" --x</c> or <c>C:\App\app.exe /x</c>;
    /// variables are expanded. Null for an empty command.
    /// </summary>
    internal static string? ExecutablePath(string? command)
    {
        if (string.IsNullOrWhiteSpace(command)) return null;
        var cmd = Environment.ExpandEnvironmentVariables(command.Trim());
        if (cmd.StartsWith('"'))
        {
            var end = cmd.IndexOf('"', 1);
            return end < 0 ? cmd.Trim('"') : cmd[1..end];
        }
        // Unquoted: the path runs up to the first ".exe" (paths with spaces often lack quotes),
        // else to the first space.
        var exe = cmd.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        if (exe > 0) return cmd[..(exe + 4)];
        var space = cmd.IndexOf(' ');
        return (space < 0 ? cmd : cmd[..space]).TrimEnd(',');
    }
}

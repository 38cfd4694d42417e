using System.Text.Json;
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Management;

/// <summary>A Store (Appx) package installed for this user.</summary>
public sealed record AppxPackage(string Name, string PackageFullName);

/// <summary>The user's Store packages through PowerShell's Appx commands.</summary>
public static class AppxDebloatService
{
    /// <summary>Preinstalled apps people commonly remove, matched against package names (a trailing '*' matches a prefix).</summary>
    private static readonly string[] Bloatware =
    {
        "Microsoft.BingNews", "Microsoft.BingWeather", "Microsoft.BingFinance", "Microsoft.BingSports",
        "Microsoft.GetHelp", "Microsoft.Getstarted", "Microsoft.MicrosoftSolitaireCollection",
        "Microsoft.MicrosoftOfficeHub", "Microsoft.People", "Microsoft.WindowsFeedbackHub",
        "Microsoft.ZuneMusic", "Microsoft.ZuneVideo", "Microsoft.XboxApp", "Microsoft.MixedReality.Portal",
        "Microsoft.Microsoft3DViewer", "Microsoft.SkypeApp", "Microsoft.WindowsMaps", "Microsoft.YourPhone",
        "Microsoft.549981C3F5F10", "Clipchamp.Clipchamp", "king.com.*", "SpotifyAB.SpotifyMusic",
        "Disney.*", "Facebook.*", "BytedancePte.Ltd.TikTok",
    };

    /// <summary>Installed user packages that are on the bloatware list, in the list's order.</summary>
    public static IEnumerable<AppxPackage> ListBloatware()
    {
        var installed = ListUserPackages().ToList();
        return Bloatware.SelectMany(pattern => installed.Where(p => Matches(pattern, p.Name))).Distinct().ToList();
    }

    /// <summary>Removable apps: frameworks, system-signed and non-removable packages are left out.</summary>
    public static IEnumerable<AppxPackage> ListUserPackages()
    {
        const string script = "Get-AppxPackage | Where-Object { -not $_.IsFramework -and -not $_.NonRemovable -and $_.SignatureKind -ne 'System' } | Select-Object Name, PackageFullName | ConvertTo-Json -Compress";
        if (!ProcessRunner.TryRun("powershell", new[] { "-NoProfile", "-NonInteractive", "-Command", script }, out var o, 120_000)
            || o.ExitCode != 0 || string.IsNullOrWhiteSpace(o.Text))
            return Array.Empty<AppxPackage>();
        using var doc = JsonDocument.Parse(o.Text);
        // ConvertTo-Json writes a lone package as an object, several as an array.
        var items = doc.RootElement.ValueKind == JsonValueKind.Array ? doc.RootElement.EnumerateArray().ToList() : new List<JsonElement> { doc.RootElement };
        return items.Select(e => new AppxPackage(e.GetProperty("Name").GetString() ?? "", e.GetProperty("PackageFullName").GetString() ?? "")).ToList();
    }

    public static (bool Ok, string Message) Remove(string packageFullName)
    {
        // The name goes in as a single-quoted PowerShell string, so quotes in it are doubled.
        var script = $"Remove-AppxPackage -Package '{packageFullName.Replace("'", "''")}'";
        if (!ProcessRunner.TryRun("powershell", new[] { "-NoProfile", "-NonInteractive", "-Command", script }, out var o, 300_000))
            return (false, "PowerShell could not be started.");
        return o.ExitCode == 0
            ? (true, $"Removed {packageFullName}.")
            : (false, $"Could not remove {packageFullName}: {o.Text.Trim().Split('\n')[0]}");
    }

    private static bool Matches(string pattern, string name) => pattern.EndsWith('*')
        ? name.StartsWith(pattern[..^1], StringComparison.OrdinalIgnoreCase)
        : string.Equals(pattern, name, StringComparison.OrdinalIgnoreCase);
}

namespace CleanSweep.Core.Engine;

/// <summary>An optional Windows component whose space can be reclaimed; measured in place.</summary>
public sealed class SlimComponent
{
    public required string Glyph { get; init; }
    public required string Name { get; init; }
    public required string Description { get; init; }
    public required string Suggestion { get; init; }
    public bool SafeDefault { get; init; }
    /// <summary>
    /// Components need administrator rights unless the catalog says otherwise.
    /// </summary>
    public bool RequiresAdmin { get; init; } = true;
    /// <summary>The catalog's paths (%VARIABLES%); <see cref="Paths"/> is what they expand to here.</summary>
    internal string[] Templates { get; init; } = Array.Empty<string>();
    /// <summary>
    /// The templates are expanded again on every read, so the paths follow the current environment.
    /// </summary>
    public IEnumerable<string> Paths => PathExpander.Expand(Templates);
    public bool Present { get; internal set; }
    public long Bytes { get; internal set; }
}

/// <summary>System Slim: leftovers Windows keeps that a user can safely reclaim.</summary>
public static class SystemSlimService
{
    /// <summary>
    /// Each call returns new instances, so Present and Bytes from one Measure never show up in
    /// another caller's list.
    /// </summary>
    public static IEnumerable<SlimComponent> BuildComponents() => new[]
    {
        new SlimComponent
        {
            Glyph = "\uE895", Name = "Windows Update download cache",
            Description = "Installers of updates that are already installed.",
            Suggestion = "Safe to remove; Windows downloads again what it still needs.", SafeDefault = true,
            Templates = new[] { @"%SystemRoot%\SoftwareDistribution\Download" },
        },
        new SlimComponent
        {
            Glyph = "\uE7B8", Name = "Delivery Optimization cache",
            Description = "Update pieces kept to share with other PCs.",
            Suggestion = "Safe to remove.", SafeDefault = true,
            Templates = new[] { @"%SystemRoot%\ServiceProfiles\NetworkService\AppData\Local\Microsoft\Windows\DeliveryOptimization\Cache" },
        },
        new SlimComponent
        {
            Glyph = "\uE7C3", Name = "Previous Windows installation",
            Description = "Windows.old, kept after an upgrade to go back to the earlier version.",
            Suggestion = "Remove once you are happy with this version; going back is no longer possible.",
            Templates = new[] { @"%SystemDrive%\Windows.old" },
        },
        new SlimComponent
        {
            Glyph = "\uE777", Name = "Windows upgrade leftovers",
            Description = "Temporary setup folders from a feature update.",
            Suggestion = "Safe to remove after the upgrade finished.", SafeDefault = true,
            Templates = new[] { @"%SystemDrive%\$Windows.~BT", @"%SystemDrive%\$Windows.~WS" },
        },
        new SlimComponent
        {
            Glyph = "\uE7B7", Name = "Installer patch cache",
            Description = "Baseline copies Windows Installer keeps to patch programs.",
            Suggestion = "Removing it can make some program updates ask for the original installer.",
            Templates = new[] { @"%SystemRoot%\Installer\$PatchCache$" },
        },
        new SlimComponent
        {
            Glyph = "\uE7BA", Name = "Crash and kernel reports",
            Description = "Memory dumps and live kernel reports from past crashes.",
            Suggestion = "Safe to remove unless support asked you for them.", SafeDefault = true,
            Templates = new[] { @"%SystemRoot%\LiveKernelReports", @"%SystemRoot%\MEMORY.DMP", @"%SystemRoot%\Minidump" },
        },
    };

    /// <summary>Updates <see cref="SlimComponent.Present"/> and <see cref="SlimComponent.Bytes"/>.</summary>
    public static void Measure(SlimComponent component, CancellationToken ct)
    {
        long bytes = 0;
        bool present = false;
        // A component counts as present if any of its paths exists, whether a file or a folder.
        // Bytes adds up all of them.
        foreach (var path in component.Paths)
        {
            // Cancellation is checked only between paths, not inside a folder scan.
            ct.ThrowIfCancellationRequested();
            if (File.Exists(path))
            {
                present = true;
                // A file that vanishes after the Exists check still marks the component present
                // but adds 0 bytes.
                try { bytes += new FileInfo(path).Length; } catch (IOException) { }
            }
            else if (Directory.Exists(path))
            {
                present = true;
                bytes += DeepScanEngine.FolderBytes(path);
            }
        }
        // These are assigned only after every path is done, so a cancelled measure leaves the
        // previous values in place.
        component.Present = present;
        component.Bytes = bytes;
    }
}

using System.Text.Json;
using CleanSweep.Core.Data;
using CleanSweep.Core.Insights;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// The main window's state: the side panel, and the message center, which shows the release
/// notes the updater kept for the version now running.
/// </summary>
public sealed partial class ShellViewModel : ObservableObject
{
    /// <summary>Written by the updater before it hands over to the installer.</summary>
    internal static string ReleaseNotesFile => Path.Combine(CleanSweepDatabase.DefaultDirectory, "release-notes.json");

    internal sealed record ReleaseNotes(string Version, string Notes, bool Read);

    /// <summary>Raised after a storage scan, so the side panel's tips can use the measured folders.</summary>
    private static event Action<IReadOnlyList<FolderUsageSnapshot>>? StorageMeasured;

    public static void ReportStorage(IReadOnlyList<FolderUsageSnapshot> usage) => StorageMeasured?.Invoke(usage);

    private ReleaseNotes? _notes;

    public ShellViewModel()
    {
        StorageMeasured += usage => SidePanel.RefreshTips(usage);
        try
        {
            var notes = JsonSerializer.Deserialize<ReleaseNotes>(File.ReadAllText(ReleaseNotesFile));
            // Notes of another version are stale: the update they announced didn't install, or a later one did.
            var current = Services.UpdateService.CurrentVersion;
            if (notes is not null && System.Version.TryParse(notes.Version, out var v)
                && (v.Major, v.Minor, Math.Max(v.Build, 0)) == (current.Major, current.Minor, Math.Max(current.Build, 0)))
                _notes = notes;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException) { }
    }

    public SidePanelViewModel SidePanel { get; } = new();

    public string MessageCenterEmptyText => _notes is { } n
        ? $"What's new in version {n.Version}:\n\n{n.Notes}"
        : "No new messages.";

    /// <summary>The red dot on the message center, until the new version's notes have been read.</summary>
    public Visibility ReleaseNotesVisibility => _notes is { Read: false } ? Visibility.Visible : Visibility.Collapsed;

    public void MarkReleaseNotesRead()
    {
        if (_notes is not { Read: false }) return;
        _notes = _notes with { Read = true };
        try { File.WriteAllText(ReleaseNotesFile, JsonSerializer.Serialize(_notes)); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        OnPropertyChanged(nameof(ReleaseNotesVisibility));
    }
}

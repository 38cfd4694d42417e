using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>One file found by the deep scan; checked rows are the ones to delete.</summary>
public sealed partial class DeepFileRow : ObservableObject
{
    public required string Name { get; init; }
    public required string Path { get; init; }
    /// <summary>
    /// Raw size for totals; SizeText is the display form.
    /// </summary>
    public required long Bytes { get; init; }
    public required string SizeText { get; init; }
    public required string Accessed { get; init; }
    public required string Type { get; init; }

    [ObservableProperty] private bool isChecked;

    /// <summary>Backup, old, log and editor-backup files start unchecked; every other type starts checked.</summary>
    public static bool IsSafeDefault(string type) =>
        !(type is "Backup files" or "Old files" or "Log files" or "Editor backups");
}

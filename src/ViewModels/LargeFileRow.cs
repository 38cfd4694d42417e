using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// One row in the Large files list. IsChecked raises change notifications for TwoWay selection.
/// </summary>
public sealed partial class LargeFileRow : ObservableObject
{
    public required string Name { get; init; }
    public required string Path { get; init; }
    public required long Bytes { get; init; }
    public required string SizeText { get; init; }
    public required string Modified { get; init; }

    /// <summary>
    /// Rows start checked, so a new list has every file selected by default.
    /// </summary>
    [ObservableProperty] private bool isChecked = true;
}

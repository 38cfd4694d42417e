/*
 * Wraps a DriveEntry with formatted size text and a used fraction for display, plus observable
 * per-drive state: the checkbox, media type, fragmentation and status text.
 */
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>One detected drive, with per-drive scan state (checkbox + status + fragmentation).</summary>
public sealed partial class DriveRow : ObservableObject
{
    public required DriveEntry Entry { get; init; }

    public string Name => Entry.Name;
    public string TotalText => ByteFormatter.Format(Entry.TotalBytes);
    public string FreeText => ByteFormatter.Format(Entry.FreeBytes);
    /// <summary>
    /// Example: 500 GB total with 125 GB free gives 0.75; a zero total yields 0 instead of dividing
    /// by zero.
    /// </summary>
    public double UsedFraction => Entry.TotalBytes == 0 ? 0 : 1.0 - (double)Entry.FreeBytes / Entry.TotalBytes;

    [ObservableProperty] private bool isChecked;
    [ObservableProperty] private string mediaType = "Unknown";
    [ObservableProperty] private double? fragmentation;
    [ObservableProperty] private string fragText = "—";
    [ObservableProperty] private string status = "Not analyzed";
}

using CleanSweep.Core.Engine;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>One group of identical files; the page's checkbox marks it for removal.</summary>
public sealed partial class DuplicateGroupRow : ObservableObject
{
    public required string Summary { get; init; }
    public required DuplicateGroup Group { get; init; }
    [ObservableProperty] private bool isSelected;
}

/// <summary>One copy in the selected group; the keeper is highlighted.</summary>
public sealed partial class DuplicateFileDetail : ObservableObject
{
    public required string Path { get; init; }
    [ObservableProperty] private bool isKeeper;
}

/*
 * Presents a filterable list of system tweaks whose toggles apply changes through
 * SystemTweaksService. Load reads each tweak's current state into a TweakRow and keeps the full
 * set in _all. ApplyFilter rebuilds the bound Rows collection from _all whenever Filter changes.
 * SetEnabledAsync checks the license, marks the row busy, applies the tweak on a worker thread and
 * hands the service result back to the caller.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Tweaks;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

public sealed partial class TweakRow : ObservableObject
{
    /// <summary>
    /// The wrapped tweak, which Category, Description and RequiresAdmin read through for binding.
    /// </summary>
    public required SystemTweak Tweak { get; init; }
    public string Category => Tweak.Category.ToString();
    public string Description => Tweak.Description;
    public bool RequiresAdmin => Tweak.RequiresAdmin;

    /// <summary>
    /// Set from the tweak's read state at load time; SetEnabledAsync does not change it.
    /// </summary>
    [ObservableProperty] private bool isEnabled;
    [ObservableProperty] private bool isBusy;
}

public sealed partial class TweaksViewModel : ObservableObject
{
    public ObservableCollection<TweakRow> Rows { get; } = new();
    [ObservableProperty] private string headline = "Privacy, performance, and gaming tweaks for Windows.";
    [ObservableProperty] private string filter = "";
    [ObservableProperty] private bool isRefreshing;

    /// <summary>
    /// The unfiltered rows. Rows holds references to these same objects, so state set on a row
    /// survives refiltering.
    /// </summary>
    private List<TweakRow> _all = new();

    public void Load()
    {
        IsRefreshing = true;
        try
        {
            _all = SystemTweaksService.All.Select(t =>
            {
                var state = SystemTweaksService.Read(t);
                // A tweak whose state reads as null shows as off.
                return new TweakRow { Tweak = t, IsEnabled = state.IsEnabled ?? false };
            }).ToList();
            ApplyFilter();
            Headline = $"{_all.Count} tweaks — toggle to apply instantly. Admin tweaks may prompt for UAC.";
        }
        finally
        {
            IsRefreshing = false;
        }
    }

    partial void OnFilterChanged(string value) => ApplyFilter();

    private void ApplyFilter()
    {
        Rows.Clear();
        // The filter is trimmed, so a whitespace-only filter shows every row. Matching is
        // case-insensitive against Name or Description.
        string filter = Filter.Trim();
        foreach (var row in _all)
        {
            if (filter.Length == 0
                || row.Tweak.Name.Contains(filter, StringComparison.OrdinalIgnoreCase)
                || row.Description.Contains(filter, StringComparison.OrdinalIgnoreCase))
            {
                Rows.Add(row);
            }
        }
    }

    public async Task<(bool Ok, string Message)> SetEnabledAsync(TweakRow row, bool enable)
    {
        if (!await LicenseGate.EnsureLicensedAsync())
            return (false, "Subscription required to apply system tweaks.");
        row.IsBusy = true;
        try
        {
            // The service result is passed straight back, and updating IsEnabled from it is left
            // to the caller.
            return await Task.Run(() => SystemTweaksService.Apply(row.Tweak, enable));
        }
        finally
        {
            row.IsBusy = false;
        }
    }
}

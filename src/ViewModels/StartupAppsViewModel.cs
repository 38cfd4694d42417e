/*
 * Reads the programs set to start with Windows on a worker thread and shows them as rows with a
 * count headline. Changing one entry checks the licence, applies the change on a worker thread,
 * then reloads the whole list, so every path ends with the rows showing the state actually read
 * back.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Management;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>Startup Apps: the programs that start with Windows, switched on or off as Task Manager does.</summary>
public sealed partial class StartupAppsViewModel : ObservableObject
{
    public ObservableCollection<StartupRow> Rows { get; } = new();

    [ObservableProperty] private string headline = "Programs that start with Windows.";
    [ObservableProperty] private bool isBusy;

    public async Task LoadAsync()
    {
        IsBusy = true;
        try
        {
            // ToList inside Task.Run makes the enumeration happen off the UI thread.
            var entries = await Task.Run(() => StartupManager.ListEntries().ToList());
            // Rows are replaced only after a successful read; on an error the old rows stay and
            // the headline shows the message.
            Rows.Clear();
            foreach (var e in entries) Rows.Add(new StartupRow { Entry = e });
            int enabled = entries.Count(e => e.Enabled);
            Headline = entries.Count == 0
                ? "No startup programs found."
                : $"{entries.Count} startup program(s), {enabled} enabled. Fewer startup programs mean a faster start.";
        }
        catch (Exception ex)
        {
            Headline = "Couldn't read the startup programs: " + ex.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>Changes one entry (licensed), then reloads so every row shows Windows' state.</summary>
    public async Task<string> SetEnabledAsync(StartupRow row, bool enabled)
    {
        // Nothing to do when the row already has the requested state; the empty string means no
        // message.
        if (row.IsEnabled == enabled) return "";
        if (!await LicenseGate.EnsureLicensedAsync())
        {
            // Reloading puts back the switch the user flipped, since nothing was changed.
            await LoadAsync();
            return "Subscription required to change startup programs.";
        }
        var ok = await Task.Run(() => StartupManager.SetEnabled(row.Entry, enabled));
        // Reloads whether or not the change worked, so the row shows the state actually read back.
        await LoadAsync();
        return ok
            ? $"{row.Name} {(enabled ? "enabled" : "disabled")}."
            : $"Couldn't change {row.Name}. Entries for all users need administrator rights.";
    }
}

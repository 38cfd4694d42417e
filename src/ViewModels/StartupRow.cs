/*
 * Wraps one startup entry as a list row, passing its name, command and location straight through
 * and turning its target-exists and enabled flags into a status label.
 */
using CleanSweep.Core.Disks;
using CleanSweep.Core.Management;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// One startup entry bound to the Startup Manager list.
/// </summary>
public sealed class StartupRow : ObservableObject
{
    public required StartupEntry Entry { get; init; }

    public string Name => Entry.Name;
    public string Command => Entry.Command;
    public string Location => Entry.Location;

    public string Status
    {
        get
        {
            // A missing target is checked first, so an entry whose file is gone reads "Missing
            // file" whether it is enabled or not.
            if (!Entry.TargetExists) return "Missing file";
            return Entry.Enabled ? "Enabled" : "Disabled";
        }
    }

    public bool IsEnabled => Entry.Enabled;
}

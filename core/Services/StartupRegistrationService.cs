using Microsoft.Win32;

namespace CleanSweep.Core.Services;

/// <summary>The "Start with Windows" entry in the user's Run key; the app starts in the tray.</summary>
public static class StartupRegistrationService
{
    private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    private const string ValueName = "Bravilin PC Optimizer";

    /// <summary>Adds or re-points the entry at <paramref name="exePath"/>, or removes it when off.</summary>
    public static void Sync(bool startWithWindows, string exePath)
    {
        if (!OperatingSystem.IsWindows()) return;
        try
        {
            using var key = Registry.CurrentUser.CreateSubKey(RunKey);
            if (startWithWindows)
                key.SetValue(ValueName, $"\"{exePath}\" --minimized");
            else if (key.GetValue(ValueName) is not null)
                key.DeleteValue(ValueName);
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException)
        {
            // A locked-down Run key leaves the setting saved but unregistered.
        }
    }
}

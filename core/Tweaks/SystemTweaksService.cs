using System.Diagnostics;
using System.Runtime.Versioning;
using CleanSweep.Core.Engine;
using Microsoft.Win32;

namespace CleanSweep.Core.Tweaks;

public enum TweakCategory { Privacy, Performance, Gaming }

/// <summary>
/// One tweak: a DWORD registry value that is <see cref="OnValue"/> when the tweak is applied
/// and <see cref="OffValue"/> (or absent, when that is null) when it isn't.
/// </summary>
public sealed record SystemTweak(TweakCategory Category, string Name, string Description, bool RequiresAdmin,
    string Key, string ValueName, int OnValue, int? OffValue);

/// <summary>A tweak's current state; null when the registry holds neither value.</summary>
public sealed record TweakState(bool? IsEnabled);

/// <summary>The tweak catalog, read and applied through the registry.</summary>
public static class SystemTweaksService
{
    private const string Advertising = @"HKCU\Software\Microsoft\Windows\CurrentVersion\AdvertisingInfo";
    private const string ContentDelivery = @"HKCU\Software\Microsoft\Windows\CurrentVersion\ContentDeliveryManager";

    public static IReadOnlyList<SystemTweak> All { get; } = new SystemTweak[]
    {
        new(TweakCategory.Privacy, "Turn off advertising ID", "Apps can't use your advertising ID for personalised ads.",
            false, Advertising, "Enabled", 0, 1),
        new(TweakCategory.Privacy, "Turn off tailored experiences", "Microsoft doesn't use diagnostic data for tips and ads.",
            false, @"HKCU\Software\Microsoft\Windows\CurrentVersion\Privacy", "TailoredExperiencesWithDiagnosticDataEnabled", 0, 1),
        new(TweakCategory.Privacy, "Turn off suggestions in Start", "No suggested apps in the Start menu.",
            false, ContentDelivery, "SystemPaneSuggestionsEnabled", 0, 1),
        new(TweakCategory.Privacy, "Turn off tips about Windows", "No tips, tricks and suggestions notifications.",
            false, ContentDelivery, "SubscribedContent-338389Enabled", 0, 1),
        new(TweakCategory.Privacy, "Turn off Bing search in Start", "Start searches this PC only.",
            false, @"HKCU\Software\Policies\Microsoft\Windows\Explorer", "DisableSearchBoxSuggestions", 1, null),
        new(TweakCategory.Privacy, "Limit diagnostic data", "Send only required diagnostic data.",
            true, @"HKLM\SOFTWARE\Policies\Microsoft\Windows\DataCollection", "AllowTelemetry", 1, null),
        new(TweakCategory.Performance, "Show file extensions", "Explorer shows the extension of every file.",
            false, @"HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced", "HideFileExt", 0, 1),
        new(TweakCategory.Performance, "Turn off transparency effects", "Windows and the taskbar draw without transparency.",
            false, @"HKCU\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize", "EnableTransparency", 0, 1),
        new(TweakCategory.Performance, "Turn off startup delay", "Startup apps launch without Windows' ten-second wait.",
            false, @"HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\Serialize", "StartupDelayInMSec", 0, null),
        new(TweakCategory.Performance, "Turn off background apps", "Store apps don't run in the background.",
            false, @"HKCU\Software\Microsoft\Windows\CurrentVersion\BackgroundAccessApplications", "GlobalUserDisabled", 1, 0),
        new(TweakCategory.Gaming, "Turn on Game Mode", "Windows prioritises the game you are playing.",
            false, @"HKCU\Software\Microsoft\GameBar", "AutoGameModeEnabled", 1, 0),
        new(TweakCategory.Gaming, "Turn off Game DVR background recording", "No capture running in the background while you play.",
            false, @"HKCU\System\GameConfigStore", "GameDVR_Enabled", 0, 1),
        new(TweakCategory.Gaming, "Turn on hardware-accelerated GPU scheduling", "The graphics card schedules its own work (takes effect after a restart).",
            true, @"HKLM\SYSTEM\CurrentControlSet\Control\GraphicsDrivers", "HwSchMode", 2, 1),
    };

    public static TweakState Read(SystemTweak tweak)
    {
        if (!OperatingSystem.IsWindows()) return new TweakState(null);
        try
        {
            using var key = Open(tweak.Key, writable: false);
            return new TweakState(Evaluate(tweak, key?.GetValue(tweak.ValueName)));
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException)
        {
            return new TweakState(null);
        }
    }

    /// <summary>On = the on value; off = the off value, or no value where off means absent; anything else unknown.</summary>
    internal static bool? Evaluate(SystemTweak tweak, object? current) => current switch
    {
        int v when v == tweak.OnValue => true,
        int v when v == tweak.OffValue => false,
        null when tweak.OffValue is null => false,
        _ => null,
    };

    public static (bool Ok, string Message) Apply(SystemTweak tweak, bool enable)
    {
        if (!OperatingSystem.IsWindows()) return (false, "Tweaks need Windows.");
        if (tweak.RequiresAdmin && ElevatedRunner.NeedsElevation()) return ApplyElevated(tweak, enable);
        try
        {
            using var key = Create(tweak.Key);
            if (enable) key.SetValue(tweak.ValueName, tweak.OnValue, RegistryValueKind.DWord);
            else if (tweak.OffValue is int off) key.SetValue(tweak.ValueName, off, RegistryValueKind.DWord);
            else key.DeleteValue(tweak.ValueName, throwOnMissingValue: false);
            return (true, Done(tweak, enable));
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException)
        {
            return (false, $"{tweak.Name} needs administrator rights. Restart the app as administrator to change it.");
        }
        catch (IOException ex)
        {
            return (false, $"{tweak.Name} could not be changed: {ex.Message}");
        }
    }

    private static string Done(SystemTweak tweak, bool enable) => $"{tweak.Name}: {(enable ? "applied" : "reverted")}.";

    /// <summary>
    /// Without administrator rights an HKLM tweak is written by reg.exe behind one UAC prompt;
    /// the value is then read back to tell whether it took.
    /// </summary>
    [SupportedOSPlatform("windows")]
    private static (bool Ok, string Message) ApplyElevated(SystemTweak tweak, bool enable)
    {
        int? value = enable ? tweak.OnValue : tweak.OffValue;
        var args = value is int v
            ? $"add \"{tweak.Key}\" /v \"{tweak.ValueName}\" /t REG_DWORD /d {v} /f"
            : $"delete \"{tweak.Key}\" /v \"{tweak.ValueName}\" /f";
        try
        {
            using var process = Process.Start(new ProcessStartInfo("reg.exe", args)
            {
                UseShellExecute = true, Verb = "runas", WindowStyle = ProcessWindowStyle.Hidden,
            });
            process?.WaitForExit();
        }
        catch (System.ComponentModel.Win32Exception)
        {
            return (false, $"{tweak.Name} needs administrator permission, which wasn't given.");
        }
        return Read(tweak).IsEnabled == enable ? (true, Done(tweak, enable)) : (false, $"{tweak.Name} could not be changed.");
    }

    [SupportedOSPlatform("windows")]
    private static RegistryKey? Open(string path, bool writable) => Hive(path).OpenSubKey(path[5..], writable);

    [SupportedOSPlatform("windows")]
    private static RegistryKey Create(string path) => Hive(path).CreateSubKey(path[5..], writable: true);

    [SupportedOSPlatform("windows")]
    private static RegistryKey Hive(string path) => path.StartsWith("HKLM") ? Registry.LocalMachine : Registry.CurrentUser;
}

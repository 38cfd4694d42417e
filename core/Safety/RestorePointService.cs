/*
 * Creates a System Restore point by calling CreateRestorePoint on WMI's SystemRestore class in
 * root\default, and reports every outcome as a (Created, Error) pair rather than an exception.
 * TryCreate returns early off Windows, which lets the Windows-only Create be called.
 */
using System.Management;
using System.Runtime.Versioning;

namespace CleanSweep.Core.Safety;

/// <summary>A System Restore point before a clean, through WMI's SystemRestore class.</summary>
public static class RestorePointService
{
    private const int ApplicationInstall = 0;   // RESTOREPOINTTYPE: shown as "Install" in System Restore
    private const int BeginSystemChange = 100;  // EVENTTYPE

    public static (bool Created, string Error) TryCreate(string description)
    {
        if (!OperatingSystem.IsWindows()) return (false, "System Restore needs Windows.");
        return Create(description);
    }

    [SupportedOSPlatform("windows")]
    private static (bool, string) Create(string description)
    {
        try
        {
            using var restore = new ManagementClass(@"\\.\root\default", "SystemRestore", null);
            using var input = restore.GetMethodParameters("CreateRestorePoint");
            input["Description"] = description;
            input["RestorePointType"] = ApplicationInstall;
            input["EventType"] = BeginSystemChange;
            using var output = restore.InvokeMethod("CreateRestorePoint", input, null);
            // ReturnValue arrives as a boxed WMI number. A value of 0 means the point was created;
            // any other code becomes the error text.
            var code = Convert.ToUInt32(output["ReturnValue"]);
            // 1058 (service disabled) is what a PC with System Restore turned off answers.
            return code == 0 ? (true, "")
                : (false, code == 1058 ? "System Restore is turned off." : $"System Restore answered {code}.");
        }
        catch (ManagementException ex) when (ex.ErrorCode == ManagementStatus.AccessDenied)
        {
            // This AccessDenied clause must stay above the broader clause below. The first
            // matching catch wins, and the broader one would otherwise report the raw exception
            // message.
            return (false, "administrator rights are needed.");
        }
        catch (Exception ex) when (ex is ManagementException or UnauthorizedAccessException or System.Runtime.InteropServices.COMException)
        {
            return (false, ex.Message);
        }
    }
}

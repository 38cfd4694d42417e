/*
 * Lists Windows services and starts or stops one by name through ServiceController. List takes one
 * snapshot of all services, maps each to a record of name, display name, status text and
 * start-type text, and returns them sorted by display name. Start and Stop share one path: it
 * checks the current status, sends the command, waits for the target status, and turns failures
 * into an (Ok, Message) pair instead of throwing. Off Windows, List returns an empty list and
 * Change returns false.
 */
using System.ServiceProcess;

namespace CleanSweep.Core.Management;

/// <summary>A Windows service as the Services list shows it.</summary>
public sealed record WindowsServiceEntry(string Name, string DisplayName, string Status, string StartType);

/// <summary>Windows services through the service controller.</summary>
public static class WindowsServiceManager
{
    public static IEnumerable<WindowsServiceEntry> List()
    {
        if (!OperatingSystem.IsWindows()) return Array.Empty<WindowsServiceEntry>();
        var services = ServiceController.GetServices();
        try
        {
            return services.Select(Entry)
                .OrderBy(s => s.DisplayName, StringComparer.OrdinalIgnoreCase).ToList();
        }
        finally
        {
            // Disposal runs only after ToList has built every entry, and the finally block runs
            // even if building an entry throws.
            foreach (var s in services) s.Dispose();
        }
    }

    public static (bool Ok, string Message) Start(string name) => Change(name, start: true);

    public static (bool Ok, string Message) Stop(string name) => Change(name, start: false);

    private static (bool, string) Change(string name, bool start)
    {
        if (!OperatingSystem.IsWindows()) return (false, "Services need Windows.");
        try
        {
            using var sc = new ServiceController(name);
            var target = start ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            // Because of this check, asking to start a running service returns success without
            // sending any command, for example "X is already running."
            if (sc.Status == target) return (true, $"{sc.DisplayName} is already {target.ToString().ToLowerInvariant()}.");
            if (start) sc.Start();
            else sc.Stop();
            // WaitForStatus keeps the calling thread here until the target status is reached;
            // after 30 seconds it throws the TimeoutException caught below.
            sc.WaitForStatus(target, TimeSpan.FromSeconds(30));
            return (true, $"{sc.DisplayName} {(start ? "started" : "stopped")}.");
        }
        catch (InvalidOperationException ex)
        {
            // Access denied arrives wrapped; the inner message says why.
            return (false, $"Could not {(start ? "start" : "stop")} {name}: {ex.InnerException?.Message ?? ex.Message}");
        }
        catch (System.ServiceProcess.TimeoutException)
        {
            return (false, $"{name} did not {(start ? "start" : "stop")} within 30 seconds.");
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static WindowsServiceEntry Entry(ServiceController s) =>
        new(s.ServiceName, s.DisplayName, s.Status.ToString(), StartType(s));

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static string StartType(ServiceController s)
    {
        // If reading StartType throws, the entry gets an empty start type, so one unreadable
        // service does not break the whole list.
        try { return s.StartType.ToString(); }
        catch (InvalidOperationException) { return ""; }
    }
}

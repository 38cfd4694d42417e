using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Management;

/// <summary>The browsers open right now, for the "close before scanning" prompt.</summary>
public static class BrowserWatch
{
    public static List<string> RunningApps() => BrowserProcessChecker.RunningBrowsers();

    /// <summary>Closes each named browser (as RunningApps names it); returns how many closed.</summary>
    public static int Close(List<string> names) => names.Count(BrowserProcessChecker.TryClose);
}

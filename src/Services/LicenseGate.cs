namespace CleanSweep.App.Services;

/// <summary>
/// Process-wide licence guard for the protected actions.
/// Reusing <see cref="LicenseService.Instance"/> gives exactly one KeyAuth session per run.
/// </summary>
public static class LicenseGate
{
    /// <summary>Shows the UI that collects and activates a key.
    /// Returns true when the user ends up activated; when no provider is set, access is refused.</summary>
    public static Func<Task<bool>>? Prompt { get; set; }

    /// <summary>True when the app is activated — or, failing that, when the user just activated via <see cref="Prompt"/>.</summary>
    public static async Task<bool> EnsureLicensedAsync()
    {
        // An activated, unexpired licence passes without showing any UI.
        if (LicenseService.Instance.IsLicensed)
            return true;
        // Without a Prompt provider the answer is false, so access is refused.
        return Prompt is not null && await Prompt();
    }
}

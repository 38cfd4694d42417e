/*
 * Holds one licence state for the whole process, checks keys through the KeyAuth client, and
 * remembers an accepted key and its server expiry on disk so later runs can restore them without a
 * network call. At startup RestoreFromCache reloads the key and expiry, and RevalidateAsync can
 * then recheck them in the background. ValidateLicenseAsync handles a key the user types. Both
 * checks call InitializeAsync first, which runs the client's init once it succeeds. Every file
 * helper swallows its own errors.
 */
using KeyAuth;

namespace CleanSweep.App.Services;

/// <summary>
/// KeyAuth license validation. Init/login return nothing, so results come from the Get*() accessors.
/// Validation failures are reported through <see cref="LastError"/>.
/// </summary>
public sealed class LicenseService
{
    private const string AppName = "RalreRio";
    private const string OwnerId = "YOUR_KEYAUTH_OWNER_ID";
    private const string AppVersion = "1.0";

    public const string SubscribeUrl = "https://www.vendor.example/pc-optimizer/";

    private static LicenseService? _instance;
    /// <summary>
    /// Created lazily on first access. The private constructor leaves this property as the only way
    /// to get an instance.
    /// </summary>
    public static LicenseService Instance => _instance ??= new LicenseService();

    private readonly api _keyAuth =
        new(AppName, OwnerId, AppVersion, /* secret */ "", /* path */ "");

    private bool _initialized;
    private bool _licensed;
    private string? _cachedKey;

    /// <summary>
    /// An activated key whose known expiry has passed reads as unlicensed, while WasActivated stays
    /// true. With no expiry known, IsExpired is false.
    /// </summary>
    public bool IsLicensed => _licensed && !IsExpired;
    public bool IsExpired => ExpiryUtc is { } expiry && expiry <= DateTimeOffset.UtcNow;
    /// <summary>A licence was activated on this PC (and not revoked), even if it has expired since.</summary>
    public bool WasActivated => _licensed;
    public string? LastError { get; private set; }
    public DateTimeOffset? ExpiryUtc { get; private set; }
    /// <summary>
    /// Partial days round up and past dates clamp to zero: 1.2 days left gives 2, and an expiry
    /// three hours ago gives 0.
    /// </summary>
    public int? DaysLeft => ExpiryUtc is { } e
        ? (int)Math.Max(0, Math.Ceiling((e - DateTimeOffset.UtcNow).TotalDays))
        : null;

    private void CaptureExpiry(long unix)
    {
        // Non-positive timestamps are ignored, so any earlier ExpiryUtc and the saved expiry file
        // stay as they were.
        if (unix <= 0) return;
        ExpiryUtc = DateTimeOffset.FromUnixTimeSeconds(unix);
        SaveExpiry(unix);
    }

    private LicenseService() { }

    public async Task<bool> InitializeAsync()
    {
        // After a successful init, later calls skip the network. A failed init leaves the flag
        // false, so the next call tries init again.
        if (_initialized) return true;
        await _keyAuth.init();
        _initialized = _keyAuth.GetInitializedStatus();
        if (!_initialized)
            LastError = _keyAuth.GetOtherErrors();
        return _initialized;
    }

    public async Task<bool> ValidateLicenseAsync(string licenseKey)
    {
        if (string.IsNullOrWhiteSpace(licenseKey))
        {
            LastError = "Enter a license key.";
            return false;
        }

        // On init failure, InitializeAsync has already set LastError.
        if (!await InitializeAsync())
            return false;

        await _keyAuth.license(licenseKey.Trim());
        // Authentication alone is not enough: any error text from the client also counts as a
        // failure.
        _licensed = _keyAuth.GetAuthenticatedStatus() && string.IsNullOrEmpty(_keyAuth.GetOtherErrors());
        if (_licensed)
        {
            // The trimmed key is cached, so RevalidateAsync resends exactly the form that was
            // accepted.
            _cachedKey = licenseKey.Trim();
            SaveKey(_cachedKey);
            CaptureExpiry(_keyAuth.GetExpiryUnix());
        }

        // An authenticated key can still fail here if the returned expiry has already passed, and
        // that case gets the renewal message.
        LastError = IsLicensed
            ? null
            : (IsExpired ? "This subscription has expired. Please renew."
                         : (_keyAuth.GetOtherErrors() is { Length: > 0 } err ? err : "Invalid or expired license key."));
        return IsLicensed;
    }

    /// <summary>Restore the last licensed session without prompting (offline-first).</summary>
    public void RestoreFromCache()
    {
        // A cached key alone marks the user as activated. The saved expiry is loaded separately,
        // so IsLicensed is still false if that date has passed.
        _cachedKey = LoadKey();
        var exp = LoadExpiry();
        if (exp > 0) ExpiryUtc = DateTimeOffset.FromUnixTimeSeconds(exp);
        if (!string.IsNullOrEmpty(_cachedKey))
            _licensed = true;
    }

    /// <summary>Background re-check. On success it refreshes the stored expiry; on a clear network miss it keeps
    /// us licensed, but if the server states the key/subscription is invalid or expired it revokes access.</summary>
    public async Task RevalidateAsync()
    {
        // Nothing is cached after a sign-out, a revocation or if no key was ever activated.
        if (string.IsNullOrEmpty(_cachedKey)) return;
        if (!await InitializeAsync()) return;
        await _keyAuth.license(_cachedKey);
        var ok = _keyAuth.GetAuthenticatedStatus();
        var err = _keyAuth.GetOtherErrors() ?? "";
        if (ok)
        {
            _licensed = true;
            CaptureExpiry(_keyAuth.GetExpiryUnix());
            return;
        }
        // A failure whose error text does not match a known rejection leaves the state unchanged,
        // so a user who is offline stays licensed.
        if (IsExplicitRejection(err))
        {
            _licensed = false;
            _cachedKey = null;
            DeleteKey();
            DeleteExpiry();
            ExpiryUtc = null;
        }
    }

    private static bool IsExplicitRejection(string error)
    {
        if (string.IsNullOrWhiteSpace(error)) return false;
        // The match ignores case: "Key Has Expired" contains "expired" and revokes access, while
        // "connection timed out" matches nothing and is kept.
        var e = error.ToLowerInvariant();
        return e.Contains("invalid") || e.Contains("expired") || e.Contains("not found") || e.Contains("banned")
            || e.Contains("blacklist") || e.Contains("hwid") || e.Contains("no subscription") || e.Contains("used on another");
    }

    // ---- credential cache (DPAPI per-user) ----
    private static string KeyFile => System.IO.Path.Combine(
        CleanSweep.Core.Data.CleanSweepDatabase.DefaultDirectory, "license.bin");

    private static void SaveKey(string key)
    {
        try
        {
            System.IO.Directory.CreateDirectory(CleanSweep.Core.Data.CleanSweepDatabase.DefaultDirectory);
            // CurrentUser scope ties the encrypted blob to this Windows user account. If saving
            // fails, the only effect is that nothing is restored next run.
            var blob = System.Security.Cryptography.ProtectedData.Protect(
                System.Text.Encoding.UTF8.GetBytes(key), null,
                System.Security.Cryptography.DataProtectionScope.CurrentUser);
            System.IO.File.WriteAllBytes(KeyFile, blob);
        }
        catch { }
    }

    private static string? LoadKey()
    {
        try
        {
            if (!System.IO.File.Exists(KeyFile)) return null;
            var blob = System.Security.Cryptography.ProtectedData.Unprotect(
                System.IO.File.ReadAllBytes(KeyFile), null,
                System.Security.Cryptography.DataProtectionScope.CurrentUser);
            // A missing file, a failed decrypt or a read error all give null, and RestoreFromCache
            // treats null as not activated.
            return System.Text.Encoding.UTF8.GetString(blob);
        }
        catch { return null; }
    }

    private static void DeleteKey()
    {
        try { if (System.IO.File.Exists(KeyFile)) System.IO.File.Delete(KeyFile); } catch { }
    }

    // ---- expiry cache (the server-given unix expiry, unix-seconds text) ----
    private static string ExpiryFile => System.IO.Path.Combine(
        CleanSweep.Core.Data.CleanSweepDatabase.DefaultDirectory, "license.exp");

    private static void SaveExpiry(long unix)
    {
        try { System.IO.Directory.CreateDirectory(CleanSweep.Core.Data.CleanSweepDatabase.DefaultDirectory);
              System.IO.File.WriteAllText(ExpiryFile, unix.ToString()); } catch { }
    }

    private static long LoadExpiry()
    {
        // A missing or unparsable file gives 0, which RestoreFromCache treats as no known expiry.
        try { return System.IO.File.Exists(ExpiryFile) && long.TryParse(System.IO.File.ReadAllText(ExpiryFile), out var v) ? v : 0; }
        catch { return 0; }
    }

    private static void DeleteExpiry()
    {
        try { if (System.IO.File.Exists(ExpiryFile)) System.IO.File.Delete(ExpiryFile); } catch { }
    }

    /// <summary>Sign out: drop the activation and the cached key.</summary>
    public void SignOut()
    {
        // This leaves _initialized untouched, so a later ValidateLicenseAsync reuses the already
        // initialized client.
        _licensed = false;
        _cachedKey = null;
        ExpiryUtc = null;
        DeleteKey();
        DeleteExpiry();
    }
}

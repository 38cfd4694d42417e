/*
 * Checks a licence key against a remote licence API using form-encoded HTTPS posts, and keeps the
 * outcome as state that callers read through the getter methods. init posts the app's name, owner
 * id and version and stores the session id from the reply. license then sends that session id
 * along with the key and a hashed hardware fingerprint; the session id is empty if init has not
 * run. Neither call throws: each catches every exception and stores its message as the error text,
 * so callers check the status getters after awaiting.
 */
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.Win32;

namespace KeyAuth;

/// <summary>
/// Minimal KeyAuth licence client for the 1.3 API, using HttpClient.
/// The HWID sent is a hash of the machine GUID.
/// </summary>
public sealed class api
{
    private const string Endpoint = "https://keyauth.win/api/1.3/";
    /// <summary>
    /// One static client serves every instance, and a request slower than 15 seconds fails into the
    /// callers' catch blocks.
    /// </summary>
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(15) };

    private readonly string _name;
    private readonly string _ownerid;
    private readonly string _version;

    private bool _initialized;
    private bool _authenticated;
    private long _expiryUnix;
    private string _sessionId = "";
    private string _error = "";

    public api(string name, string ownerid, string version, string url = "", string path = "")
    {
        _name = name;
        _ownerid = ownerid;
        _version = version;
    }

    public bool GetInitializedStatus() => _initialized;
    public bool GetAuthenticatedStatus() => _authenticated;
    public string GetOtherErrors() => _error;

    /// <summary>Unix time the key expires; 0 when unavailable.</summary>
    public long GetExpiryUnix() => _expiryUnix;

    public async Task init()
    {
        try
        {
            var body = await Post(new Dictionary<string, string>
            {
                ["type"] = "init",
                ["ver"] = _version,
                ["name"] = _name,
                ["ownerid"] = _ownerid,
            });
            using var doc = JsonDocument.Parse(body);
            var root = doc.RootElement;

            // A missing or false success field leaves the client uninitialised, and a non-boolean
            // value makes GetBoolean throw into the catch.
            _initialized = root.TryGetProperty("success", out var ok) && ok.GetBoolean();
            if (root.TryGetProperty("sessionid", out var sid)) _sessionId = sid.GetString() ?? "";
            // On success the error text is left as it was, not cleared.
            if (!_initialized && root.TryGetProperty("message", out var msg))
                _error = msg.GetString() ?? "init failed";
        }
        catch (Exception ex)
        {
            _initialized = false;
            _error = ex.Message;
        }
    }

    public async Task license(string key)
    {
        try
        {
            var body = await Post(new Dictionary<string, string>
            {
                ["type"] = "license",
                ["key"] = key,
                ["hwid"] = HardwareId(),
                ["sessionid"] = _sessionId,
                ["name"] = _name,
                ["ownerid"] = _ownerid,
            });
            using var doc = JsonDocument.Parse(body);
            var root = doc.RootElement;

            _authenticated = root.TryGetProperty("success", out var ok) && ok.GetBoolean();
            _error = _authenticated
                ? ""
                : (root.TryGetProperty("message", out var msg)
                    ? (msg.GetString() ?? "Invalid or expired key.")
                    : "Invalid or expired key.");

            // Reset before parsing so that a failed login, or one without subscriptions, reports 0
            // rather than an earlier expiry.
            _expiryUnix = 0;
            if (_authenticated
                && root.TryGetProperty("info", out var info)
                && info.TryGetProperty("subscriptions", out var subs)
                && subs.ValueKind == JsonValueKind.Array
                && subs.GetArrayLength() > 0)
            {
                var first = subs[0];
                if (first.TryGetProperty("expiry", out var exp))
                {
                    // The expiry may come as a quoted string or a bare number, for example
                    // "1234567890" or 1234567890, and both parse alike; a non-integer leaves 0.
                    var raw = exp.ValueKind == JsonValueKind.String ? exp.GetString() : exp.GetRawText();
                    if (long.TryParse(raw, out var t)) _expiryUnix = t;
                }
            }
        }
        catch (Exception ex)
        {
            _authenticated = false;
            _error = ex.Message;
        }
    }

    private static async Task<string> Post(Dictionary<string, string> fields)
    {
        using var content = new FormUrlEncodedContent(fields);
        using var response = await Http.PostAsync(Endpoint, content);
        // The body is returned whatever the HTTP status; a non-JSON body makes the caller's Parse
        // throw, which ends up as the error text.
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>32-char hex fingerprint of the local machine GUID; the machine name if the registry can't be read.</summary>
    private static string HardwareId()
    {
        try
        {
            using var key = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Cryptography");
            // A missing key or value falls back to hashing the machine name, so only an exception
            // returns the name unhashed.
            var guid = key?.GetValue("MachineGuid")?.ToString()
                ?? Environment.MachineName;
            var hash = SHA256.HashData(Encoding.UTF8.GetBytes(guid));
            // SHA-256 gives 32 bytes, which is 64 uppercase hex characters; the first 32 of them
            // (16 bytes) form the id.
            return Convert.ToHexString(hash)[..32];
        }
        catch
        {
            return Environment.MachineName;
        }
    }
}

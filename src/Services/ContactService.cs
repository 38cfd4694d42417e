using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace CleanSweep.App.Services;

/// <summary>
/// Posts a contact / sales-lead form to a FormSubmit endpoint.
/// FormSubmit's AJAX endpoint takes a JSON POST and never redirects, so this is a
/// single round-trip that returns a clear success/failure for the UI.
/// </summary>
public static class ContactService
{
    /// <summary>Destination inbox for support requests.</summary>
    public const string SupportEmail = "contact@vendor.example";

    /// <summary>Support line shown to users.</summary>
    public const string SupportPhone = "+1 (555) 010-0000";

    /// <summary>
    /// FormSubmit endpoint token for the support inbox. Submits return 200 but nothing is
    /// delivered until the endpoint has been activated.
    /// </summary>
    public const string Endpoint = "https://formsubmit.co/ajax/YOUR_FORMSUBMIT_TOKEN";

    /// <summary>
    /// One shared client for the whole process; a request that exceeds 25 seconds throws and is
    /// reported by the catch below.
    /// </summary>
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(25) };

    public sealed record Submission(
        string FirstName,
        string LastName,
        string Email,
        string Phone,
        string Message,
        string Source);

    public sealed record Result(bool Ok, string Message);

    public static async Task<Result> SubmitAsync(Submission form)
    {
        // Refuse before building a request so an empty endpoint gives a readable message instead
        // of an HttpClient error.
        if (string.IsNullOrWhiteSpace(Endpoint))
            return new Result(false, "No lead endpoint configured.");

        try
        {
            // Keys starting with an underscore are FormSubmit control fields rather than form
            // data. The name is trimmed so a missing part leaves no stray space, e.g. "Ann" + ""
            // gives "Ann".
            var payload = new Dictionary<string, string>
            {
                ["name"]     = $"{form.FirstName} {form.LastName}".Trim(),
                ["email"]    = form.Email,
                ["phone"]    = form.Phone,
                ["message"]  = form.Message,
                ["source"]   = form.Source,
                ["product"]  = "Bravilin PC Optimizer",
                ["sent_utc"] = DateTimeOffset.UtcNow.ToString("u"),
                ["_subject"] = $"Bravilin PC Optimizer — {form.Source}",
                ["_template"] = "table",
                ["_captcha"] = "false"
            };

            var json = JsonSerializer.Serialize(payload);
            using var content = new StringContent(json, Encoding.UTF8, "application/json");
            using var req = new HttpRequestMessage(HttpMethod.Post, Endpoint) { Content = content };
            // Asks FormSubmit for a JSON reply instead of an HTML page.
            req.Headers.TryAddWithoutValidation("Accept", "application/json");
            req.Headers.TryAddWithoutValidation("Origin", "https://www.vendor.example");
            req.Headers.TryAddWithoutValidation("Referer", "https://www.vendor.example/");
            using var resp = await Http.SendAsync(req);

            // Any non-2xx status is a failure, and its numeric code is shown to the user.
            return resp.IsSuccessStatusCode
                ? new Result(true, "Thanks! Your details have been sent to our team.")
                : new Result(false, $"Couldn't send right now (server said {(int)resp.StatusCode}).");
        }
        catch (Exception ex)
        {
            // Every exception, including the timeout, becomes a failed Result, so callers never
            // see this method throw.
            return new Result(false, "Couldn't reach the server: " + ex.Message);
        }
    }
}

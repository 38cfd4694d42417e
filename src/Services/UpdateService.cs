using System.Net.Http;
using System.Text.Json;
using CleanSweep.App.ViewModels;

namespace CleanSweep.App.Services;

/// <summary>
/// Update check: a small JSON manifest ({"version", "url", "notes", "mandatory"}) at the
/// vendor's update address; CLEANSWEEP_UPDATE_URL points it elsewhere (e.g. a test server on
/// this machine). Every failure means "no update".
/// </summary>
public static class UpdateService
{
    private const string DefaultManifestUrl = "https://www.vendor.example/pc-optimizer/update.json";

    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(20) };

    public sealed class UpdateInfo
    {
        public required string Version { get; init; }
        public required string Url { get; init; }
        public string? Notes { get; init; }
        public bool Mandatory { get; init; }
    }

    public static Version CurrentVersion => typeof(UpdateService).Assembly.GetName().Version ?? new Version(0, 0);

    private static string ManifestUrl =>
        Environment.GetEnvironmentVariable("CLEANSWEEP_UPDATE_URL") is { Length: > 0 } url ? url : DefaultManifestUrl;

    /// <summary>The update on offer, or null when there is none newer than this build (or no answer).</summary>
    public static async Task<UpdateInfo?> CheckAsync()
    {
        try
        {
            using var doc = JsonDocument.Parse(await Http.GetStringAsync(ManifestUrl));
            var root = doc.RootElement;
            var version = root.GetProperty("version").GetString();
            var url = root.GetProperty("url").GetString();
            if (!System.Version.TryParse(version, out var offered) || offered <= CurrentVersion || string.IsNullOrEmpty(url))
                return null;
            return new UpdateInfo
            {
                Version = version!,
                Url = url,
                Notes = root.TryGetProperty("notes", out var n) ? n.GetString() : null,
                Mandatory = root.TryGetProperty("mandatory", out var m) && m.ValueKind == JsonValueKind.True,
            };
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException
                                       or KeyNotFoundException or InvalidOperationException or UriFormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// Downloads the installer to the temp folder, reporting progress from 0 to 1, and keeps the
    /// release notes for the message center of the new version. Null on any failure.
    /// </summary>
    public static async Task<string?> DownloadAsync(UpdateInfo info, IProgress<double> progress)
    {
        var dir = Path.Combine(Path.GetTempPath(), "RalreRio");
        var path = Path.Combine(dir, $"BravilinPCOptimizer-{info.Version}-setup.exe");
        try
        {
            Directory.CreateDirectory(dir);
            using var response = await Http.GetAsync(info.Url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            long? total = response.Content.Headers.ContentLength;
            await using (var source = await response.Content.ReadAsStreamAsync())
            await using (var target = File.Create(path))
            {
                var buffer = new byte[81920];
                long done = 0;
                int read;
                while ((read = await source.ReadAsync(buffer)) > 0)
                {
                    await target.WriteAsync(buffer.AsMemory(0, read));
                    done += read;
                    if (total > 0) progress.Report((double)done / total.Value);
                }
            }
            progress.Report(1);
            Directory.CreateDirectory(Path.GetDirectoryName(ShellViewModel.ReleaseNotesFile)!);
            File.WriteAllText(ShellViewModel.ReleaseNotesFile,
                JsonSerializer.Serialize(new ShellViewModel.ReleaseNotes(info.Version, info.Notes ?? "", false)));
            return path;
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or IOException or UnauthorizedAccessException)
        {
            try { File.Delete(path); } catch (Exception e) when (e is IOException or UnauthorizedAccessException) { }
            return null;
        }
    }
}

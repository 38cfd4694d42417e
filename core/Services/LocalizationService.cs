using System.Text.Json;

namespace CleanSweep.Core.Services;

/// <summary>A language the app offers.</summary>
public sealed record LocaleInfo(string Code, string DisplayName);

/// <summary>
/// The UI string tables (embedded strings.json). English is first and is the fallback for a
/// key another language lacks.
/// </summary>
public static class LocalizationService
{
    private sealed record Table(string Code, string Name, Dictionary<string, string> Strings);

    private static readonly List<Table> Tables = Load();
    private static Table _current = Tables[0];

    public static IReadOnlyList<LocaleInfo> SupportedLocales { get; } =
        Tables.Select(t => new LocaleInfo(t.Code, t.Name)).ToList();

    /// <summary>Picks the stored language, or English when it is unset or unknown.</summary>
    public static void Initialize(string? language) => SetLanguage(language ?? "");

    public static void SetLanguage(string code) =>
        _current = Tables.FirstOrDefault(t => string.Equals(t.Code, code, StringComparison.OrdinalIgnoreCase)) ?? Tables[0];

    public static string Get(string key, string fallback) =>
        _current.Strings.TryGetValue(key, out var s) || Tables[0].Strings.TryGetValue(key, out s) ? s : fallback;

    private static List<Table> Load()
    {
        using var stream = typeof(LocalizationService).Assembly.GetManifestResourceStream("CleanSweep.Core.strings.json")!;
        return JsonSerializer.Deserialize<List<Table>>(stream, new JsonSerializerOptions { PropertyNameCaseInsensitive = true })!;
    }
}

using System.Text.Json;
using System.Text.Json.Serialization;
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Models;

/// <summary>Quick Clean's two groups: junk files, and traces of use.</summary>
public enum RuleGroup { Files, Traces }

/// <summary>Consequential rules have side effects a user notices (history gone, bin emptied).</summary>
public enum RuleRisk { Safe, Consequential }

/// <summary>A card in Quick Clean's tree.</summary>
public sealed class RuleCategory
{
    public string Id { get; init; } = "";
    public string Name { get; init; } = "";
    public string Glyph { get; init; } = "";
    public RuleGroup Group { get; init; }
    /// <summary>"PackageManager" adds the per-package Store cache rule at run time.</summary>
    public string? Dynamic { get; init; }
}

/// <summary>
/// One cleanable location: roots with %VARIABLES% and '*' folder segments, the file patterns
/// to match under them, and for special rules the operation that cleans them.
/// </summary>
public sealed class Rule
{
    public string Id { get; init; } = "";
    public string Name { get; init; } = "";
    public string Category { get; init; } = "";
    public bool CheckedByDefault { get; init; }
    public bool RequiresAdmin { get; init; }
    public RuleRisk Risk { get; init; }
    /// <summary>recyclebin, dnsflush, trace, maintenance or networkusage; null for plain files.</summary>
    public string? Operation { get; init; }
    /// <summary>edge, chrome or firefox for the browser cleaner's rules.</summary>
    public string? Browser { get; init; }
    /// <summary>What the user should know before cleaning it.</summary>
    public string? Warning { get; init; }
    public List<string> Roots { get; init; } = new();
    public List<string> Patterns { get; init; } = new() { "*" };
    public bool Recursive { get; init; } = true;
    /// <summary>Registry keys (HKCU\...) whose values the trace cleaner clears.</summary>
    public List<string> RegistryKeys { get; init; } = new();
    /// <summary>Services stopped while the maintenance or network-usage cleaner works.</summary>
    public List<string> Services { get; init; } = new();

    /// <summary>Whether anything of the rule exists on this PC.</summary>
    public bool IsPresent() => Operation == "dnsflush"
        || ScanEngine.ExpandRoots(this).Any(p => Directory.Exists(p) || File.Exists(p))
        || (OperatingSystem.IsWindows() && RegistryKeys.Count > 0);

    /// <summary>Whether this platform can clean the rule (the Recycle Bin needs Windows' shell).</summary>
    public bool IsSupported() => Operation != "recyclebin" || OperatingSystem.IsWindows();
}

/// <summary>The built-in rule catalog, shipped as the embedded rules.json.</summary>
public sealed class RuleCatalog
{
    private sealed class Document
    {
        public List<RuleCategory> Categories { get; init; } = new();
        public List<Rule> Rules { get; init; } = new();
    }

    private static readonly JsonSerializerOptions Options = new()
    {
        PropertyNameCaseInsensitive = true,
        Converters = { new JsonStringEnumConverter() },
    };

    private readonly List<Rule> _rules;

    private RuleCatalog(List<RuleCategory> categories, List<Rule> rules)
    {
        Categories = categories;
        _rules = rules;
    }

    public IReadOnlyList<RuleCategory> Categories { get; }

    public IEnumerable<Rule> AllRules => _rules;

    public IEnumerable<Rule> ForCategory(string categoryId) =>
        _rules.Where(r => string.Equals(r.Category, categoryId, StringComparison.Ordinal));

    public Rule? Find(string ruleId) =>
        _rules.FirstOrDefault(r => string.Equals(r.Id, ruleId, StringComparison.OrdinalIgnoreCase));

    public static RuleCatalog LoadDefault()
    {
        using var stream = typeof(RuleCatalog).Assembly.GetManifestResourceStream("CleanSweep.Core.rules.json")!;
        var doc = JsonSerializer.Deserialize<Document>(stream, Options)!;
        return new RuleCatalog(doc.Categories, doc.Rules);
    }
}

/// <summary>What a scan found for one rule.</summary>
public sealed class RuleFinding
{
    public string RuleId { get; set; } = "";
    public List<string> Files { get; } = new();
    public long TotalBytes { get; set; }
    /// <summary>Set for rules cleaned by an operation rather than a plain delete.</summary>
    public bool IsSpecialOp { get; set; }
}

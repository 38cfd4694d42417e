using System.Collections.ObjectModel;
using CleanSweep.Core.Models;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>What a rule's or category's status line shows; it picks the status colour.</summary>
public enum FindingKind { None, Scanning, Zero, Found, Clean }

/// <summary>"Files in Computer" or "Traces in Computer": a titled list of category cards.</summary>
public sealed class GroupNode
{
    public GroupNode(string title) => Title = title;

    public string Title { get; }
    public ObservableCollection<CategoryNode> Categories { get; } = new();
}

/// <summary>A collapsible category card whose checkbox is checked, unchecked or mixed over its rules.</summary>
public sealed partial class CategoryNode : ObservableObject
{
    public CategoryNode(string id, string name, string glyph)
    {
        Id = id;
        Name = name;
        Glyph = glyph;
    }

    public string Id { get; }
    public string Name { get; }
    public string Glyph { get; }
    public ObservableCollection<RuleNode> Rules { get; } = new();

    /// <summary>True when every rule is checked, false when none is, null when mixed.</summary>
    [ObservableProperty] private bool? isChecked;
    [ObservableProperty] private bool isExpanded;
    [ObservableProperty] private string status = "";
    [ObservableProperty] private FindingKind kind;

    public string RuleCountText => Rules.Count == 1 ? "1 item" : $"{Rules.Count} items";

    public void SetAll(bool value)
    {
        foreach (var rule in Rules) rule.IsChecked = value;
        RefreshTriState();
    }

    public void RefreshTriState()
    {
        int on = Rules.Count(r => r.IsChecked);
        IsChecked = on == Rules.Count ? true : on == 0 ? false : null;
    }
}

/// <summary>One cleanable rule inside a category card.</summary>
public sealed partial class RuleNode : ObservableObject
{
    public RuleNode(CategoryNode parent, Rule rule)
    {
        Parent = parent;
        Rule = rule;
    }

    public CategoryNode Parent { get; }
    public Rule Rule { get; }
    public string Name => Rule.Name;
    public bool RequiresAdmin => Rule.RequiresAdmin;
    public string Warning => Rule.Warning ?? "";
    public bool HasWarning => !string.IsNullOrWhiteSpace(Rule.Warning);

    [ObservableProperty] private bool isChecked;
    [ObservableProperty] private string status = "";
    [ObservableProperty] private FindingKind kind;

    public int FilesFound { get; set; }
    public long BytesFound { get; set; }

    /// <summary>A rule ticked on its own keeps the card's checkbox (checked, unchecked or mixed) in step.</summary>
    partial void OnIsCheckedChanged(bool value) => Parent.RefreshTriState();
}

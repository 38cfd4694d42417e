/*
 * Measures optional Windows components on a worker thread, lists each one that is present with its
 * size, and removes the checked ones through a single elevated job. LoadAsync measures components
 * one at a time and posts each present one to Rows as soon as it is measured, so the list and
 * headline grow during the scan. RemoveSelectedAsync requires a licence and sends every path of
 * the checked rows to ElevatedRunner. It then records the result and re-measures those rows,
 * dropping or resizing them. IsBusy blocks re-entry into LoadAsync and is also set during removal.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using Microsoft.UI.Dispatching;

namespace CleanSweep.App.ViewModels;

/// <summary>A System Slim candidate with observable size and selection for the UI.</summary>
public sealed partial class SlimRow : ObservableObject
{
    public required SlimComponent Component { get; init; }

    /// <summary>
    /// Starts from the component's SafeDefault when LoadAsync creates the row; RemoveSelectedAsync
    /// acts on rows where this is true.
    /// </summary>
    [ObservableProperty] private bool isChecked;
    [ObservableProperty] private string sizeText = "—";

    public string Glyph => Component.Glyph;
    public string Name => Component.Name;
    public string Description => Component.Description;
    public string Suggestion => Component.Suggestion;
    public bool SafeDefault => Component.SafeDefault;
    public bool RequiresAdmin => Component.RequiresAdmin;
}

public sealed partial class SystemSlimViewModel : ObservableObject
{
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();

    public ObservableCollection<SlimRow> Rows { get; } = new();

    [ObservableProperty] private string headline = "Measuring optional Windows components…";
    [ObservableProperty] private bool isBusy;

    public async Task LoadAsync()
    {
        // Unlike the storage analyzer, a second call while loading is ignored rather than treated
        // as a cancel.
        if (IsBusy) return;

        Rows.Clear();
        Headline = "Measuring optional Windows components…";
        IsBusy = true;

        var components = SystemSlimService.BuildComponents();
        var token = new CancellationTokenSource().Token;

        try
        {
            await Task.Run(() =>
            {
                foreach (var component in components)
                {
                    token.ThrowIfCancellationRequested();
                    SystemSlimService.Measure(component, token);

                    // Components found absent after measurement never get a row.
                    if (!component.Present) continue;

                    // Rows is bound to the UI, so each addition and headline refresh is marshalled
                    // to the dispatcher from the worker loop.
                    Post(() =>
                    {
                        Rows.Add(new SlimRow
                        {
                            Component = component,
                            IsChecked = component.SafeDefault,
                            SizeText = ByteFormatter.Format(component.Bytes)
                        });
                        UpdateHeadline();
                    });
                }
            }, token);
        }
        catch (OperationCanceledException) { }

        IsBusy = false;
        // Ensures that a scan which added nothing replaces the measuring text with the
        // no-components message.
        UpdateHeadline();
    }

    private void UpdateHeadline()
    {
        // Sums the sizes currently stored on each component, so it reflects the latest Measure
        // call; two rows of 1 GB and 500 MB give "2 items found" with their formatted sum.
        var total = Rows.Sum(r => r.Component.Bytes);
        Headline = Rows.Count == 0
            ? "No removable optional components found."
            : $"{Rows.Count} items found. {ByteFormatter.Format(total)} can be freed.";
    }

    /// <summary>Removes the selected components with one elevated batch. Requires a licence.</summary>
    public async Task<string> RemoveSelectedAsync()
    {
        // Copied to a list so that the re-measure and the row updates later work on the same rows
        // even as Rows changes.
        var selected = Rows.Where(r => r.IsChecked).ToList();
        if (selected.Count == 0) return "Nothing selected.";

        // Checked before any elevation prompt, so an unlicensed user never reaches ElevatedRunner.
        if (!await LicenseGate.EnsureLicensedAsync())
            return "Subscription required to remove components. Scanning stays free.";

        // Paths from all selected components are flattened into one list and sent in a single
        // elevated job.
        var paths = selected.SelectMany(r => r.Component.Paths).ToList();
        IsBusy = true;
        try
        {
            var job = new ElevatedJob { Op = ElevatedOp.RemoveFileTargets, Paths = paths };
            var result = await ElevatedRunner.RunAsync(job);
            // A null result means the elevation prompt was declined, and then no stats are
            // recorded.
            if (result is null) return "Administrator permission was declined — nothing was removed.";
            if (!result.Ok) return "Removal failed: " + result.Error;

            // Stats use the byte and file counts the elevated job reported, not the sizes measured
            // beforehand.
            App.Stats.RecordClean("System Slim", result.BytesFreed, result.Deleted, 0);
            App.Database.Checkpoint();
            QuickCleanViewModel.RaiseCleaned();

            // Re-measure off the UI thread so the list reflects what actually remains.
            await Task.Run(() =>
            {
                // Measure updates the shared component objects in place, so the pass below reads
                // fresh Bytes and Present values.
                foreach (var row in selected) SystemSlimService.Measure(row.Component, default);
            });
            Post(() =>
            {
                foreach (var row in selected)
                {
                    // A component that vanished entirely leaves the list; one that
                    // shrank but remains stays (e.g. WinSxS after a cleanup pass).
                    if (row.Component.Bytes == 0 || !row.Component.Present)
                        Rows.Remove(row);
                    else
                        row.SizeText = ByteFormatter.Format(row.Component.Bytes);
                }
                UpdateHeadline();
            });

            return "Removed — " + ByteFormatter.Format(result.BytesFreed) + " freed.";
        }
        catch (Exception ex)
        {
            return "Removal failed: " + ex.Message;
        }
        finally
        {
            // Also runs after the early returns inside try, so a declined or failed removal still
            // leaves IsBusy false.
            IsBusy = false;
        }
    }

    private void Post(Action action)
    {
        // Actions run inline on the UI thread or when no dispatcher was captured, and are queued
        // otherwise.
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }
}

/*
 * Builds the window in code: the list of recorded cleans read from the database, and below it the
 * operation log of the selected clean, queried again on each selection change. The grid has four
 * rows (header, clean list, caption and log), and the two lists split the extra height evenly.
 */
using CleanSweep.Core.Data;
using CleanSweep.Core.Formatting;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

/// <summary>The recorded cleans, newest first, and the operation log of the selected one.</summary>
public sealed class HistoryWindow : Window
{
    /// <summary>A history row as the list shows it.</summary>
    private sealed record CleanLine(CleanRecord Record)
    {
        /// <summary>
        /// With no item template, the list shows this text for each record, with the time converted
        /// from UTC to local.
        /// </summary>
        public override string ToString() =>
            $"{Record.AtUtc.ToLocalTime():dd-MM-yyyy HH:mm}   {Record.Category}   {ByteFormatter.Format(Record.BytesFreed)} freed   " +
            $"{Record.Deleted:N0} deleted, {Record.Skipped:N0} skipped{(Record.Recycled ? " (Recycle Bin)" : "")}";
    }

    public HistoryWindow()
    {
        Title = "Cleaning history — Bravilin PC Optimizer";
        // Read once when the window opens; cleans recorded later appear only in a new window.
        var cleans = App.Database.ReadCleans().Select(c => new CleanLine(c)).ToList();
        var operations = new ListView { SelectionMode = ListViewSelectionMode.None };
        var list = new ListView { ItemsSource = cleans, SelectionMode = ListViewSelectionMode.Single };
        // Each selection runs a new query; no selection sets the source to null and empties the
        // log.
        list.SelectionChanged += (_, _) =>
        {
            // The outcome is left-aligned in 16 characters and the size right-aligned in 10, so
            // the names start in one column.
            operations.ItemsSource = list.SelectedItem is CleanLine line
                ? App.Database.ReadOperations(line.Record.Id)
                    .Select(o => $"{o.Outcome,-16} {ByteFormatter.Format(o.Bytes),10}   {o.Name}").ToList()
                : null;
        };

        var grid = new Grid { Padding = new Thickness(16), RowSpacing = 8 };
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        // Rows 1 and 3 both take one star, so the two lists share the spare height equally.
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
        var header = new TextBlock
        {
            Text = cleans.Count == 0 ? "Nothing cleaned yet." : $"{cleans.Count:N0} cleans recorded on this PC",
            FontWeight = FontWeights.SemiBold,
        };
        var detail = new TextBlock { Text = "Files and items of the selected clean", FontWeight = FontWeights.SemiBold };
        Grid.SetRow(list, 1);
        Grid.SetRow(detail, 2);
        Grid.SetRow(operations, 3);
        grid.Children.Add(header);
        grid.Children.Add(list);
        grid.Children.Add(detail);
        grid.Children.Add(operations);
        Content = grid;
        AppWindow.Resize(new Windows.Graphics.SizeInt32(900, 640));
        // Set after the handler is attached, so the first clean's log is loaded as soon as the
        // window opens.
        if (cleans.Count > 0) list.SelectedIndex = 0;
    }
}

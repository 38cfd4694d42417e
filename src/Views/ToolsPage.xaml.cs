/*
 * Shows one of eight tool panels at a time and forwards each button click to a single
 * ToolsViewModel. The constructor lists the ready fixed drives for the treemap picker and selects
 * the first tool in the list. The selection handler picks the visible panel by comparing the
 * selected string with fixed tool names. Click handlers await view-model methods, and row buttons
 * get the item they act on from their DataContext.
 */
using System.IO;
using System.Linq;
using CleanSweep.App.ViewModels;
using CleanSweep.Core.Management;
using CleanSweep.Core.Engine;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

public sealed partial class ToolsPage : Page
{
    /// <summary>
    /// Created once per page, so every handler shares it, and values such as TreemapDrive survive
    /// switching between tools.
    /// </summary>
    public ToolsViewModel ViewModel { get; } = new();

    public ToolsPage()
    {
        InitializeComponent();

        // seed the treemap drive picker with available fixed drives
        foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady && d.DriveType == DriveType.Fixed))
            DrivePicker.Items.Add(drive.Name.TrimEnd('\\'));
        // Runs after the drive picker is filled, so the list starts on its first tool entry.
        ToolList.SelectedIndex = 0;
    }

    private void OnToolSelected(object sender, SelectionChangedEventArgs e)
    {
        // Anything other than a string, including a null selection, falls back to "Malware", so
        // some panel stays visible.
        string tool = ToolList.SelectedItem is string s ? s : "Malware";
        // Each panel is compared with its own name, so at most one is visible; a name that matches
        // none collapses all eight.
        PanelMalware.Visibility = tool == "Malware" ? Visibility.Visible : Visibility.Collapsed;
        PanelTreemap.Visibility = tool == "Treemap" ? Visibility.Visible : Visibility.Collapsed;
        PanelUpdater.Visibility = tool == "Updater" ? Visibility.Visible : Visibility.Collapsed;
        PanelDebloater.Visibility = tool == "Debloater" ? Visibility.Visible : Visibility.Collapsed;
        PanelUwp.Visibility = tool == "UWP Apps" ? Visibility.Visible : Visibility.Collapsed;
        PanelServices.Visibility = tool == "Services" ? Visibility.Visible : Visibility.Collapsed;
        PanelRegistry.Visibility = tool == "Registry" ? Visibility.Visible : Visibility.Collapsed;
        PanelHosts.Visibility = tool == "Hosts" ? Visibility.Visible : Visibility.Collapsed;

        // LoadHosts is called on every switch to the Hosts panel, not only the first.
        if (tool == "Hosts")
            ViewModel.LoadHosts();
    }

    // ---------------- Malware ---------------

    private async void OnMalwareScanClick(object sender, RoutedEventArgs e) =>
        await ViewModel.RunMalwareScanAsync();

    // ---------------- Treemap ---------------

    private async void OnTreemapClick(object sender, RoutedEventArgs e)
    {
        // Picker entries had their trailing backslash trimmed, so it is added back here: "C:"
        // becomes "C:\". With no drive picked, TreemapDrive keeps its previous value.
        if (DrivePicker.SelectedItem is string drive)
            ViewModel.TreemapDrive = drive + "\\";
        await ViewModel.ScanTreemapAsync();
    }

    // ---------------- Winget Updater ----------------

    private async void OnCheckUpdatesClick(object sender, RoutedEventArgs e) =>
        await ViewModel.LoadUpdatesAsync();

    private async void OnUpgradeAllClick(object sender, RoutedEventArgs e) =>
        await ViewModel.UpgradeAllAsync();

    // ---------------- App Debloater ----------------

    private async void OnBloatScanClick(object sender, RoutedEventArgs e) =>
        await ViewModel.LoadBloatwareAsync();

    // ---------------- UWP Apps ----------------

    private async void OnUwpListClick(object sender, RoutedEventArgs e) =>
        await ViewModel.LoadUwpAsync();

    // ---------------- Services ----------------

    private async void OnServicesClick(object sender, RoutedEventArgs e) =>
        await ViewModel.LoadServicesAsync();

    // ---------------- Registry Analysis ----------------

    private async void OnRegistryScanClick(object sender, RoutedEventArgs e) =>
        await ViewModel.ScanRegistryAsync();

    private async void OnRegistryCleanClick(object sender, RoutedEventArgs e) =>
        await ViewModel.CleanRegistryAsync();

    // ---------------- Hosts Editor ----------------

    private void OnHostsReloadClick(object sender, RoutedEventArgs e) =>
        ViewModel.LoadHosts();

    private async void OnHostsSaveClick(object sender, RoutedEventArgs e) =>
        await ViewModel.SaveHostsAsync();

    // ---------------- Row buttons ----------------

    private async void OnBloatRemoveClick(object sender, RoutedEventArgs e)
    {
        // Each row button's DataContext is its list item; a click whose sender or item has another
        // type does nothing.
        if (sender is Button button && button.DataContext is AppxPackage app)
            await ViewModel.RemoveBloatwareAsync(app);
    }

    private async void OnUwpRemoveClick(object sender, RoutedEventArgs e)
    {
        if (sender is Button button && button.DataContext is AppxPackage app)
            await ViewModel.RemoveUwpAsync(app);
    }

    private async void OnServiceStartClick(object sender, RoutedEventArgs e)
    {
        // Start and stop share ToggleServiceAsync and differ only in the run flag.
        if (sender is Button button && button.DataContext is WindowsServiceEntry row)
            await ViewModel.ToggleServiceAsync(row, run: true);
    }

    private async void OnServiceStopClick(object sender, RoutedEventArgs e)
    {
        if (sender is Button button && button.DataContext is WindowsServiceEntry row)
            await ViewModel.ToggleServiceAsync(row, run: false);
    }
}

namespace CleanSweep.App.Views
{
    public sealed partial class DriveOptimizerPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        public CleanSweep.App.ViewModels.DriveOptimizerViewModel ViewModel { get; } = new CleanSweep.App.ViewModels.DriveOptimizerViewModel();

        public DriveOptimizerPage()
        {
            this.InitializeComponent();
            ViewModel.Load();
            Loaded += (_, _) =>
            {
                if (DriveList.SelectedItem is null && ViewModel.Drives.Count > 0)
                {
                    DriveList.SelectedIndex = 0;
                }
            };
        }

        private void OnDriveSelectionChanged(object sender, global::Microsoft.UI.Xaml.Controls.SelectionChangedEventArgs e)
        {
            if (sender is global::Microsoft.UI.Xaml.Controls.ListView list &&
                list.SelectedItem is global::CleanSweep.App.ViewModels.DriveRow row)
            {
                ViewModel.ShowDriveMap(row);
            }
        }

        private async void OnSmartOptimizeClick(global::Microsoft.UI.Xaml.Controls.SplitButton sender, global::Microsoft.UI.Xaml.Controls.SplitButtonClickEventArgs args)
        {
            try
            {
                await ViewModel.AnalyzeAsync();
                await ViewModel.OptimizeAsync();
            }
            catch { }
        }

        private async void OnAnalyzeClick(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                await ViewModel.AnalyzeAsync();
            }
            catch { }
        }

        private async void OnOptimizeMenuClick(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                await ViewModel.OptimizeAsync();
            }
            catch { }
        }

        private void OnStopClick(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            ViewModel.Cancel();
        }
    }
}

/*
 * Builds a dialog entirely in code: logo, title, tagline, description, three action buttons, a
 * note and a language picker. The activate and trial buttons record their action in Choice and
 * close the dialog. The buy button opens a web page and leaves the dialog open, so Choice stays
 * Skip unless one of the other two is pressed, which is also the result when the dialog is
 * dismissed any other way. The language picker writes the chosen locale code to the app settings
 * and applies it at once through the localization service. Brushes and the accent button style are
 * looked up by key in the application resources at construction time.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.System;

namespace CleanSweep.App.Views;

/// <summary>Welcome / unlock dialog with activate/trial/buy options.</summary>
public sealed class WelcomeDialog : ContentDialog
{
    /// <summary>
    /// Skip is the default and remains the result when the dialog closes without Activate or Trial
    /// being pressed.
    /// </summary>
    public enum Action { Skip, Activate, Trial, Buy }
    public Action Choice { get; private set; } = Action.Skip;

    public WelcomeDialog()
    {
        DefaultButton = ContentDialogButton.None;
        // Overrides the theme's height limits for this dialog only, allowing up to 760 pixels and
        // removing the minimum so short content is not padded out.
        Resources["ContentDialogMaxHeight"] = 760d;
        Resources["ContentDialogMinHeight"] = 0d;
        var stack = new StackPanel { Spacing = 5, Width = 380, HorizontalAlignment = HorizontalAlignment.Center };

        // Any exception while creating the logo image is swallowed, so construction continues
        // without the logo.
        try
        {
            stack.Children.Add(new Image
            {
                Source = new BitmapImage(new Uri("ms-appx:///Assets/BravilinLogo.png")),
                Width = 72,
                Height = 72,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 2)
            });
        }
        catch { }

        stack.Children.Add(new TextBlock
        {
            Text = "Bravilin PC Optimizer",
            FontSize = 21,
            FontWeight = FontWeights.Bold,
            HorizontalAlignment = HorizontalAlignment.Center,
            TextAlignment = TextAlignment.Center
        });
        stack.Children.Add(new TextBlock
        {
            Text = "Faster · Cleaner · Smarter",
            FontSize = 13.5,
            HorizontalAlignment = HorizontalAlignment.Center,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["CleanBrush"],
            FontWeight = FontWeights.SemiBold
        });
        stack.Children.Add(new TextBlock
        {
            Text = "Optimize. Protect. Perform. Clean junk, free memory and manage startup to keep your PC fast.",
            FontSize = 12,
            TextWrapping = TextWrapping.Wrap,
            TextAlignment = TextAlignment.Center,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
            Margin = new Thickness(0, 0, 0, 8)
        });

        var activateBtn = new Button { Content = "Activate Now", HorizontalAlignment = HorizontalAlignment.Stretch, Style = (Style)Application.Current.Resources["AccentButtonStyle"] };
        // Choice is set before Hide, so a caller awaiting the dialog reads the chosen action when
        // it closes.
        activateBtn.Click += (_, _) => { Choice = Action.Activate; Hide(); };

        var trialBtn = new Button { Content = "Activate Trial", HorizontalAlignment = HorizontalAlignment.Stretch };
        trialBtn.Click += (_, _) => { Choice = Action.Trial; Hide(); };

        var buyBtn = new Button { Content = "Buy Now", HorizontalAlignment = HorizontalAlignment.Stretch };
        // Buy neither sets Choice nor hides the dialog, and a failed browser launch is ignored.
        buyBtn.Click += async (_, _) =>
        {
            try { await Launcher.LaunchUriAsync(new Uri("https://www.optimizer-store.example/pc-optimizer/")); }
            catch { }
        };

        var btnStack = new StackPanel { Spacing = 8 };
        btnStack.Children.Add(activateBtn);
        // Two equal star columns split the row evenly; the trial button stays in column 0 by
        // default, and buy goes to column 1.
        var btnRow = new Grid { ColumnSpacing = 8 };
        btnRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        btnRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        Grid.SetColumn(buyBtn, 1);
        btnRow.Children.Add(trialBtn);
        btnRow.Children.Add(buyBtn);
        btnStack.Children.Add(btnRow);

        stack.Children.Add(btnStack);
        stack.Children.Add(new TextBlock
        {
            Text = "Free version scans your PC. Activate Premium to clean & optimize.",
            FontSize = 11.5,
            HorizontalAlignment = HorizontalAlignment.Center,
            TextAlignment = TextAlignment.Center,
            TextWrapping = TextWrapping.Wrap,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorTertiaryBrush"],
            Margin = new Thickness(0, 2, 0, 6)
        });

        var lang = new ComboBox { MinWidth = 220, VerticalAlignment = VerticalAlignment.Center };
        foreach (var loc in CleanSweep.Core.Services.LocalizationService.SupportedLocales)
            lang.Items.Add(loc);
        lang.DisplayMemberPath = "DisplayName";
        // Preselects the locale whose code matches the saved language, ignoring case; with no
        // settings or no match it falls back to the first supported locale, so the list must not
        // be empty.
        lang.SelectedItem = CleanSweep.Core.Services.LocalizationService.SupportedLocales
            .FirstOrDefault(l => string.Equals(l.Code, App.Settings?.Language, StringComparison.OrdinalIgnoreCase))
            ?? CleanSweep.Core.Services.LocalizationService.SupportedLocales[0];
        // The handler is attached after the initial selection is set, so opening the dialog
        // neither rewrites the setting nor switches the language.
        lang.SelectionChanged += (_, _) =>
        {
            // When settings are unavailable, the picker's change is neither saved nor applied.
            if (lang.SelectedItem is CleanSweep.Core.Services.LocaleInfo c && App.Settings is { } s)
            {
                s.Language = c.Code;
                CleanSweep.Core.Services.LocalizationService.SetLanguage(c.Code);
            }
        };
        var langRow = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 10,
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 2, 0, 0)
        };
        langRow.Children.Add(new TextBlock
        {
            Text = "Language",
            VerticalAlignment = VerticalAlignment.Center,
            FontSize = 13,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
        });
        langRow.Children.Add(lang);
        stack.Children.Add(langRow);

        Content = stack;
    }
}

/*
 * Builds a settings dialog whose left-hand ListView of topic names drives the right-hand Frame.
 * Each selection calls Render, which builds a fresh panel for that topic and replaces the Frame's
 * content. Every control reads its starting value from App.Settings and writes back as soon as it
 * changes, so there is no separate save step. Theme and language changes are also applied at once,
 * through the main window and LocalizationService. ThemeCard and LanguageCard supply the General
 * page, and Toggle builds the label-and-switch rows used on several pages.
 */
using System;
using System.Linq;
using CleanSweep.Core.Services;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CleanSweep.App.Views;

/// <summary>Settings with left-hand topic navigation.</summary>
public sealed class SettingsDialog : ContentDialog
{
    /// <summary>
    /// Kept so a chosen theme can be applied to the window immediately from the theme radios.
    /// </summary>
    private readonly MainWindow _window;
    private readonly Frame _body = new();
    private readonly ListView _nav = new();

    public SettingsDialog(MainWindow window, string section = "General")
    {
        _window = window;
        Title = "Settings";
        CloseButtonText = "Close";
        DefaultButton = ContentDialogButton.Close;
        // Raises the dialog's width limit so the 720-wide grid fits. The value is a double because
        // that is the type the resource is read as.
        Resources["ContentDialogMaxWidth"] = 860d;

        var topics = new[] { "General", "Safety", "Deep Clean patterns", "Notifications", "About" };
        foreach (var t in topics) _nav.Items.Add(t);
        // A cleared selection falls back to rendering the General page.
        _nav.SelectionChanged += (_, _) => Render((_nav.SelectedItem as string) ?? "General");
        _nav.Width = 180;

        var grid = new Grid { Height = 440, Width = 720, ColumnSpacing = 18 };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        Grid.SetColumn(_nav, 0);
        Grid.SetColumn(_body, 1);
        grid.Children.Add(_nav);
        grid.Children.Add(_body);
        Content = grid;

        // Assigning the selection last raises SelectionChanged after the handler and layout exist,
        // which renders the opening page without a separate Render call.
        _nav.SelectedItem = section;
    }

    /// <summary>
    /// The panel is rebuilt on every visit, so controls show the current settings values rather
    /// than those from an earlier visit. Any section name no case matches, including "About", gets
    /// the about page.
    /// </summary>
    private void Render(string section)
    {
        var panel = new StackPanel { Spacing = 14, Padding = new Thickness(4) };
        switch (section)
        {
            case "General":
                panel.Children.Add(ThemeCard());
                panel.Children.Add(LanguageCard());
                panel.Children.Add(Toggle("Send files to the Recycle Bin where possible",
                    "Slower, but recoverable.",
                    App.Settings.UseRecycleBin, v => App.Settings.UseRecycleBin = v));
                panel.Children.Add(Toggle("Close to notification area",
                    "Closing (X) and minimizing keep the app running in the tray. Click the tray icon to restore, or right-click it for Exit.",
                    App.Settings.CloseToTray, v => App.Settings.CloseToTray = v));
                panel.Children.Add(Toggle("Start with Windows",
                    "Added to your Windows startup programs.", App.Settings.StartWithWindows,
                    v =>
                    {
                        App.Settings.StartWithWindows = v;
                        // The setting is always saved. The startup entry is synced only when the
                        // process path is known, so with no path only the stored flag changes.
                        var exe = Environment.ProcessPath;
                        if (!string.IsNullOrWhiteSpace(exe))
                            StartupRegistrationService.Sync(v, exe);
                    }));
                break;

            case "Safety":
                panel.Children.Add(Toggle("Safe deletion for traces and cookies",
                    "Single-pass random overwrite before delete. Slower; no absolute guarantees are claimed.",
                    App.Settings.SafeDeletion, v => App.Settings.SafeDeletion = v));
                panel.Children.Add(Toggle("Confirm before cleaning items with consequences",
                    "Recycle Bin, jump lists, browser sessions.",
                    App.Settings.ConfirmConsequentialItems, v => App.Settings.ConfirmConsequentialItems = v));
                panel.Children.Add(Toggle("Create a restore point before cleaning",
                    "Uses Windows System Restore. Requires administrator rights.",
                    App.Settings.CreateRestorePointBeforeClean, v => App.Settings.CreateRestorePointBeforeClean = v));
                panel.Children.Add(new TextBlock
                {
                    Text = "Protected locations (Documents, Desktop, Pictures, OneDrive, program binaries) can never be cleaned, whatever is selected.",
                    TextWrapping = TextWrapping.Wrap, FontSize = 12.5, Opacity = 0.75
                });
                break;

            case "Deep Clean patterns":
                var box = new TextBox { AcceptsReturn = true, Height = 260, FontFamily = new FontFamily("Consolas"), Text = App.Settings.DeepCleanPatterns };
                // The patterns are saved when the box loses focus, not on each keystroke.
                box.LostFocus += (_, _) => App.Settings.DeepCleanPatterns = box.Text;
                panel.Children.Add(new TextBlock { Text = "Deep Clean looks for these file patterns. One per line.", TextWrapping = TextWrapping.Wrap });
                panel.Children.Add(box);
                break;

            case "Notifications":
                panel.Children.Add(Toggle("Show a toast after an AutoClean run",
                    "\"Bravilin PC Optimizer freed 312 MB\".", App.Settings.ShowToasts,
                    v => App.Settings.ShowToasts = v));
                panel.Children.Add(Toggle("Send anonymous usage statistics",
                    "Off by default. Nothing leaves this PC while off.", App.Settings.AnonymousStatistics,
                    v => App.Settings.AnonymousStatistics = v));
                break;

            // Serves "About" and any unrecognised section name.
            default:
                panel.Children.Add(new TextBlock { Text = "Bravilin PC Optimizer", FontSize = 18, FontWeight = FontWeights.SemiBold });
                panel.Children.Add(new TextBlock { Text = "Version 1.3.18 · by Bravilin LLC", Opacity = 0.75 });
                panel.Children.Add(new TextBlock
                {
                    Text = "Your files are read on this PC only. Nothing about your files is ever transmitted. Activating a license verifies your subscription online.",
                    TextWrapping = TextWrapping.Wrap
                });
                var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 16 };
                row.Children.Add(new HyperlinkButton { Content = "Privacy policy", NavigateUri = new Uri("https://www.vendor.example/privacy-policy/") });
                row.Children.Add(new HyperlinkButton { Content = "Support", NavigateUri = new Uri("https://www.vendor.example/contact-us/") });
                panel.Children.Add(row);
                break;
        }
        // The grid has a fixed height of 440, so the ScrollViewer lets longer pages scroll inside
        // it.
        _body.Content = new ScrollViewer { Content = panel };
    }

    private StackPanel ThemeCard()
    {
        var panel = new StackPanel { Spacing = 8 };
        panel.Children.Add(new TextBlock { Text = "Appearance", FontWeight = FontWeights.SemiBold });
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 16 };
        // Creates one radio per AppTheme member, in declaration order. System is labelled "Use
        // system setting"; every other member shows its enum name.
        foreach (AppTheme theme in Enum.GetValues<AppTheme>())
        {
            // GroupName makes the radios mutually exclusive. IsChecked is set before the Checked
            // handler is attached, so marking the stored theme does not re-run it.
            var radio = new RadioButton
            {
                Content = theme == AppTheme.System ? "Use system setting" : theme.ToString(),
                GroupName = "Theme",
                IsChecked = App.Settings.Theme == theme
            };
            // Stores the theme and applies it to the window straight away.
            radio.Checked += (_, _) =>
            {
                App.Settings.Theme = theme;
                _window.ApplyTheme(theme);
            };
            row.Children.Add(radio);
        }
        panel.Children.Add(row);
        return panel;
    }

    private StackPanel LanguageCard()
    {
        var panel = new StackPanel { Spacing = 8 };
        panel.Children.Add(new TextBlock
        {
            Text = LocalizationService.Get("settings.language", "Language"),
            FontWeight = FontWeights.SemiBold
        });

        var combo = new ComboBox { Width = 280 };
        foreach (var l in LocalizationService.SupportedLocales) combo.Items.Add(l);

        // Matches the stored language code case-insensitively, so "EN" and "en" find the same
        // locale. If nothing matches it falls back to the first supported locale, which relies on
        // the list not being empty.
        var current = LocalizationService.SupportedLocales.FirstOrDefault(l =>
            string.Equals(l.Code, App.Settings.Language, StringComparison.OrdinalIgnoreCase))
            ?? LocalizationService.SupportedLocales[0];
        combo.SelectedItem = current;
        combo.DisplayMemberPath = nameof(LocaleInfo.DisplayName);
        // Subscribed only after the initial selection is set, so opening the page does not call
        // SetLanguage again.
        combo.SelectionChanged += (_, _) =>
        {
            // Ignores a null or non-locale selection, such as the one raised when the selection is
            // cleared.
            if (combo.SelectedItem is not LocaleInfo l) return;
            App.Settings.Language = l.Code;
            LocalizationService.SetLanguage(l.Code);
        };

        panel.Children.Add(combo);
        panel.Children.Add(new TextBlock
        {
            Text = LocalizationService.Get("settings.language.hint",
                "English is fully translated; other languages are being completed."),
            FontSize = 12.5, Opacity = 0.75, TextWrapping = TextWrapping.Wrap
        });
        return panel;
    }

    /// <summary>
    /// Returns a two-column row with the label and description in the star column and the switch in
    /// the auto-sized column. The setter receives the switch's new state on every change.
    /// </summary>
    private static Grid Toggle(string label, string description, bool value, Action<bool> setter)
    {
        var grid = new Grid { ColumnSpacing = 14 };
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var text = new StackPanel();
        text.Children.Add(new TextBlock { Text = label, TextWrapping = TextWrapping.Wrap });
        text.Children.Add(new TextBlock { Text = description, FontSize = 12.5, Opacity = 0.75, TextWrapping = TextWrapping.Wrap });
        Grid.SetColumn(text, 0);

        // Empty on/off text and zero MinWidth keep the switch narrow in its column. IsOn is set
        // before Toggled is subscribed, so building the row does not call the setter.
        var toggle = new ToggleSwitch { IsOn = value, OnContent = "", OffContent = "", MinWidth = 0 };
        toggle.Toggled += (_, _) => setter(toggle.IsOn);
        Grid.SetColumn(toggle, 1);

        grid.Children.Add(text);
        grid.Children.Add(toggle);
        return grid;
    }
}

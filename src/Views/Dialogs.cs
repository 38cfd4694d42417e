/*
 * Builds three WinUI dialogs. The first is a contact-request form: it prefills from saved
 * settings, checks the required fields, and submits through ContactService while keeping itself
 * open to show the outcome. The second is a static helper for two simple confirm prompts that
 * return true only when the primary button is chosen. The third is a feedback dialog that turns a
 * chosen category and free text into a mailto link handed to the system launcher. The three share
 * no state with each other; they read only App.Settings, App.Stats and application resources.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using CleanSweep.App.Services;
using CleanSweep.Core.Formatting;
using Windows.System;

namespace CleanSweep.App.Views;

/// <summary>
/// "Add your details" dialog offering a free expert diagnosis. It submits the caller's
/// details through the contact service.
/// </summary>
public sealed class DiagnosisDialog : ContentDialog
{
    /// <summary>
    /// Shown as the hyperlink's text. The tel URI drops spaces, parentheses and hyphens but keeps
    /// the plus sign, so "+1 (2) 3-4" would become "tel:+1234".
    /// </summary>
    private const string SupportNumber = "+1 (555) 010-0199";

    /// <summary>
    /// These four boxes are read on submit; of the four, only the last name may be left blank.
    /// </summary>
    private readonly TextBox _first = new() { PlaceholderText = "John" };
    private readonly TextBox _last = new() { PlaceholderText = "Doe" };
    private readonly TextBox _email = new() { PlaceholderText = "you@example.com" };
    private readonly TextBox _phone = new() { PlaceholderText = "(123) 456-7890" };
    /// <summary>
    /// Stays collapsed until ShowStatus first sets its text and colour.
    /// </summary>
    private readonly TextBlock _status = new()
    {
        TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed,
        FontSize = 12.5, Margin = new Thickness(0, 2, 0, 0),
    };
    /// <summary>
    /// Spins only while the submission is being awaited.
    /// </summary>
    private readonly ProgressRing _ring = new() { IsActive = false, Width = 20, Height = 20, HorizontalAlignment = HorizontalAlignment.Left };

    public DiagnosisDialog()
    {
        Title = "Talk to a Bravilin expert";
        PrimaryButtonText = "Get free diagnosis";
        CloseButtonText = "Close";
        DefaultButton = ContentDialogButton.Primary;

        // Prefill from saved profile.
        if (App.Settings is { } s)
        {
            // Saved values are copied in as editable text, so the user can change them before
            // sending.
            _email.Text = s.ContactEmail;
            _phone.Text = s.ContactMobile;
            // A null name is treated as empty, and trimming keeps a leading space from producing
            // an empty first part.
            var name = (s.ContactName ?? "").Trim();
            if (name.Length > 0)
            {
                // Splits at the first space only, into at most two parts: "Ana Maria Lopez" gives
                // first "Ana" and last "Maria Lopez". A single word leaves the last-name box
                // empty.
                var parts = name.Split(' ', 2);
                _first.Text = parts[0];
                if (parts.Length > 1) _last.Text = parts[1];
            }
        }

        var panel = new StackPanel { Spacing = 10, Width = 420 };
        panel.Children.Add(new TextBlock
        {
            Text = "Is your computer running slow?",
            FontSize = 17, FontWeight = FontWeights.SemiBold, TextWrapping = TextWrapping.Wrap,
        });
        panel.Children.Add(new TextBlock
        {
            Text = "Get a FREE diagnosis. Leave your details and our team will reach out — or call us now:",
            TextWrapping = TextWrapping.Wrap,
            Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
            FontSize = 12.5,
        });
        var phone = new HyperlinkButton
        {
            Content = SupportNumber,
            NavigateUri = new Uri("tel:" + SupportNumber.Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "")),
            FontSize = 20, FontWeight = FontWeights.Bold, Padding = new Thickness(0, 2, 0, 6),
        };
        panel.Children.Add(phone);

        // Name row.
        var nameGrid = new Grid { ColumnSpacing = 10 };
        // Two equal star columns share the panel's 420 width evenly between first and last name.
        nameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        nameGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        var firstBox = new StackPanel { Spacing = 4 };
        firstBox.Children.Add(Label("First name"));
        firstBox.Children.Add(_first);
        var lastBox = new StackPanel { Spacing = 4 };
        lastBox.Children.Add(Label("Last name"));
        lastBox.Children.Add(_last);
        // Only lastBox needs an explicit column; firstBox stays in the default column 0.
        Grid.SetColumn(lastBox, 1);
        nameGrid.Children.Add(firstBox);
        nameGrid.Children.Add(lastBox);
        panel.Children.Add(nameGrid);

        panel.Children.Add(Label("Email address"));
        panel.Children.Add(_email);
        panel.Children.Add(Label("Phone number"));
        panel.Children.Add(_phone);
        panel.Children.Add(_ring);
        panel.Children.Add(_status);
        Content = panel;

        // Only the primary button submits; the Close button dismisses the dialog without sending.
        PrimaryButtonClick += OnSubmit;
    }

    /// <summary>
    /// Shared style for the field captions, using the same secondary text brush as the intro line.
    /// </summary>
    private static TextBlock Label(string text) => new()
    {
        Text = text, FontSize = 12.5, FontWeight = FontWeights.SemiBold,
        Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["TextFillColorSecondaryBrush"],
    };

    private async void OnSubmit(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // The deferral makes the dialog wait for this async handler before it acts on Cancel.
        var deferral = args.GetDeferral();
        // Set before any check, so the dialog stays open on every path, whether validation fails,
        // the send fails or the send succeeds.
        args.Cancel = true;

        // Whitespace-only input counts as empty. The email and phone formats are not checked here.
        if (string.IsNullOrWhiteSpace(_first.Text) || string.IsNullOrWhiteSpace(_email.Text) || string.IsNullOrWhiteSpace(_phone.Text))
        {
            ShowStatus("Please fill in your name, email and phone number.", isError: true);
            deferral.Complete();
            return;
        }

        _ring.IsActive = true;
        // Disabling the primary button blocks a second click while the first submission is still
        // pending.
        IsPrimaryButtonEnabled = false;

        // Every field is trimmed; the same text is passed for both of the last two arguments. Only
        // Ok and Message are read from the result.
        var result = await ContactService.SubmitAsync(new ContactService.Submission(
            _first.Text.Trim(), _last.Text.Trim(),
            _email.Text.Trim(), _phone.Text.Trim(),
            "Free diagnosis request", "Free diagnosis request"));

        _ring.IsActive = false;
        // Re-enabled here so a failed send can be retried.
        IsPrimaryButtonEnabled = true;
        ShowStatus(result.Message, isError: !result.Ok);

        if (result.Ok)
        {
            // After a success the button is relabelled and disabled, so the same details cannot be
            // sent again from this dialog.
            PrimaryButtonText = "Sent";
            IsPrimaryButtonEnabled = false; // keep the dialog open so the confirmation is readable
        }
        // Reached on both paths after validation, so the dialog never waits on an unfinished
        // deferral.
        deferral.Complete();
    }

    private void ShowStatus(string text, bool isError)
    {
        _status.Text = text;
        // The colour comes from resource keys chosen by isError, so both keys must be present in
        // the app's resources.
        _status.Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources[isError ? "DangerBrush" : "CleanBrush"];
        _status.Visibility = Visibility.Visible;
    }
}

/// <summary>A small confirm dialog.</summary>
public static class ConfirmDialog
{
    /// <summary>
    /// Returns true only for Continue. Because the default button is Close, pressing Enter chooses
    /// Cancel and yields false.
    /// </summary>
    public static async Task<bool> ShowAsync(XamlRoot xamlRoot, string title, string message)
    {
        var dlg = new ContentDialog
        {
            Title = title,
            Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Width = 420 },
            PrimaryButtonText = "Continue",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Close,
            XamlRoot = xamlRoot,
        };
        return await dlg.ShowAsync() == ContentDialogResult.Primary;
    }

    /// <summary>
    /// Same shape as ShowAsync, but Yes is the default, so pressing Enter returns true.
    /// </summary>
    public static async Task<bool> ShowYesNoAsync(XamlRoot xamlRoot, string title, string message)
    {
        var dlg = new ContentDialog
        {
            Title = title,
            Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Width = 420 },
            PrimaryButtonText = "Yes",
            CloseButtonText = "No",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = xamlRoot,
        };
        return await dlg.ShowAsync() == ContentDialogResult.Primary;
    }
}

/// <summary>
/// "Send feedback" — opens the mail app with the message pre-filled. Nothing is sent silently.
/// </summary>
public sealed class FeedbackDialog : ContentDialog
{
    // Support address. Change this if support moves.
    private const string SupportAddress = "support@example.com";
    /// <summary>
    /// Starts as Suggestion to match the radio checked at first; only the Checked handlers change
    /// it.
    /// </summary>
    private string _category = "Suggestion";
    private readonly TextBox _body = new() { AcceptsReturn = true, Height = 120, PlaceholderText = "Tell us what happened, or what you'd like to see." };

    public FeedbackDialog()
    {
        Title = "Send feedback";
        PrimaryButtonText = "Open in mail app";
        CloseButtonText = "Cancel";
        DefaultButton = ContentDialogButton.Primary;

        var content = new StackPanel { Spacing = 14, Width = 560 };
        content.Children.Add(new TextBlock
        {
            Text = "Nothing is sent automatically — this opens your mail app with the message pre-filled.",
            TextWrapping = TextWrapping.Wrap, Opacity = 0.75, FontSize = 12.5,
        });

        var kinds = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 12 };
        // Each tuple pairs a category label with an icon glyph shown beside it.
        foreach (var (label, glyph) in new[] { ("Suggestion", "\uEA80"), ("Bug report", "\uE7BA"), ("Other", "\uE897") })
        {
            var radio = new RadioButton
            {
                Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8,
                    Children = { new FontIcon { Glyph = glyph, FontSize = 16 }, new TextBlock { Text = label } } },
                GroupName = "Feedback",
                IsChecked = label == _category,
            };
            // A foreach loop gives each iteration its own variable, so every radio writes its own
            // label rather than the last one.
            radio.Checked += (_, _) => _category = label;
            kinds.Children.Add(radio);
        }
        content.Children.Add(kinds);
        content.Children.Add(_body);
        Content = content;

        PrimaryButtonClick += OnSend;
    }

    /// <summary>
    /// Cancel is not set, so the dialog closes as usual and the mail app is launched afterwards.
    /// </summary>
    private async void OnSend(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // The message carries a small context block: app version, Windows version and space freed.
        const string appVersion = "1.0";
        // EscapeDataString percent-encodes spaces, ampersands and newlines, so they cannot break
        // the mailto query; a space becomes %20 and a newline %0A.
        var subject = Uri.EscapeDataString($"Bravilin PC Optimizer {_category}");
        // The user's text comes first, followed by a "---" separator and the context lines, with
        // lifetime bytes freed formatted by ByteFormatter.
        var body = Uri.EscapeDataString(
            $"{_body.Text}\n\n---\nBravilin PC Optimizer {appVersion}\nWindows {Environment.OSVersion.Version}\n" +
            $"Lifetime freed: {ByteFormatter.Format(App.Stats.LifetimeBytesFreed)}");
        await Launcher.LaunchUriAsync(new Uri($"mailto:{SupportAddress}?subject={subject}&body={body}"));
    }
}

/*
 * Shows a modal form that gathers a name, e-mail, mobile number and country, prefilled from
 * App.Settings when settings are available. Pressing the primary button runs OnSubmit, which keeps
 * the dialog open while it checks the fields. It then splits the name, sends one submission
 * through ContactService and writes the details and the FreeRegistered flag back to settings.
 * Finally it closes the dialog with Registered set. A failed check leaves the dialog open with a
 * message in the status line, so callers can read Registered afterwards to tell a completed
 * submission from a cancel.
 */
using System.Linq;
using CleanSweep.App.Services;
using CleanSweep.Core.Services;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CleanSweep.App.Views;

/// <summary>
/// Collects contact details before the free version's first scan, submits them through the
/// contact service and remembers them in the settings.
/// </summary>
public sealed class RegistrationDialog : ContentDialog
{
    private readonly TextBox _name = new() { PlaceholderText = "Enter name" };
    private readonly TextBox _email = new() { PlaceholderText = "Enter e-mail" };
    private readonly TextBox _mobile = new() { PlaceholderText = "Enter mobile number" };
    private readonly ComboBox _country = new() { PlaceholderText = "Select country", HorizontalAlignment = HorizontalAlignment.Stretch };
    /// <summary>
    /// Starts collapsed and appears only once ShowStatus fills it in.
    /// </summary>
    private readonly TextBlock _status = new()
    {
        TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed, FontSize = 12.5,
        Margin = new Thickness(0, 2, 0, 0)
    };
    /// <summary>
    /// Inactive until OnSubmit switches it on for the time the contact request is awaited.
    /// </summary>
    private readonly ProgressRing _ring = new() { IsActive = false, Width = 20, Height = 20, HorizontalAlignment = HorizontalAlignment.Left };

    /// <summary>True once the registration form has been submitted.</summary>
    public bool Registered { get; private set; }

    public RegistrationDialog()
    {
        Title = "Register to use the free version";
        PrimaryButtonText = "Start free version";
        CloseButtonText = "Cancel";
        DefaultButton = ContentDialogButton.Primary;

        // The items are the plain strings from Countries, so OnSubmit can cast SelectedItem back
        // to string.
        foreach (var c in Countries) _country.Items.Add(c);

        var settings = App.Settings;
        if (settings is not null)
        {
            _name.Text = settings.ContactName;
            _email.Text = settings.ContactEmail;
            _mobile.Text = settings.ContactMobile;
            // A stored country is reselected only if it is still in the list. Otherwise the box
            // stays empty and the user must pick again before submitting.
            if (!string.IsNullOrWhiteSpace(settings.ContactCountry) && Countries.Contains(settings.ContactCountry))
                _country.SelectedItem = settings.ContactCountry;
        }

        var help = new TextBlock
        {
            Text = "The free version scans your PC for junk. Register once to get started — cleaning and optimizing are available with Premium.",
            TextWrapping = TextWrapping.Wrap,
            FontSize = 12.5,
            Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"]
        };
        var panel = new StackPanel { Spacing = 10, Width = 380 };
        panel.Children.Add(help);
        panel.Children.Add(_name);
        panel.Children.Add(_email);
        panel.Children.Add(_mobile);
        panel.Children.Add(_country);
        panel.Children.Add(_ring);
        panel.Children.Add(_status);
        Content = panel;

        PrimaryButtonClick += OnSubmit;
    }

    private async void OnSubmit(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // The handler is async void, so the deferral holds the button click's outcome until
        // Complete is called after the await. Without it, the dialog would settle whether to close
        // before the submission finished.
        var deferral = args.GetDeferral();
        // Keep the dialog open on every path except a completed submission.
        args.Cancel = true;

        var name = _name.Text.Trim();
        var email = _email.Text.Trim();
        var mobile = _mobile.Text.Trim();
        // No selection becomes an empty string, so the one Length check below also covers a
        // missing country.
        var country = _country.SelectedItem as string ?? "";

        if (name.Length == 0 || email.Length == 0 || mobile.Length == 0 || country.Length == 0)
        {
            ShowStatus("Please fill in your name, e-mail, mobile number and country.", error: true);
            deferral.Complete(); // stays open
            return;
        }

        if (!email.Contains('@') || !email.Contains('.'))
        {
            ShowStatus("Please enter a valid e-mail address.", error: true);
            deferral.Complete(); // stays open
            return;
        }

        _ring.IsActive = true;
        // Disabling the primary button stops a second click from starting another submission while
        // this one is pending.
        IsPrimaryButtonEnabled = false;

        // The name is split at the first space only. "Ada Lovelace King" gives first name "Ada"
        // and last name "Lovelace King", while "Cher" has no space and gets an empty last name.
        var parts = name.Split(' ', 2);
        var firstName = parts[0];
        var lastName = name.Contains(' ') ? name.Split(' ', 2)[1] : "";

        await ContactService.SubmitAsync(new ContactService.Submission(
            FirstName: firstName,
            LastName: lastName,
            Email: email,
            Phone: mobile,
            Message: "Free-version registration. Country: " + country + ".",
            Source: "Free version registration"));

        // Remember the contact details locally.
        var settingsB = App.Settings;
        // Without settings, the submission still counts and the dialog still closes; only the
        // local copy of the details is skipped.
        if (settingsB is not null)
        {
            settingsB.ContactName = name;
            settingsB.ContactEmail = email;
            settingsB.ContactMobile = mobile;
            settingsB.ContactCountry = country;
            settingsB.FreeRegistered = true;
        }

        _ring.IsActive = false;
        Registered = true;
        // Clearing Cancel lets this click close the dialog, Hide closes it, and completing the
        // deferral last releases the held click.
        args.Cancel = false;
        Hide();
        deferral.Complete();
    }

    private void ShowStatus(string text, bool error)
    {
        _status.Text = text;
        // Both resource keys must exist in the application resources, or the lookup fails when a
        // message is shown.
        _status.Foreground = (Brush)Application.Current.Resources[error ? "DangerBrush" : "CleanBrush"];
        _status.Visibility = Visibility.Visible;
    }

    private static readonly string[] Countries =
    [
        "United States", "Canada", "United Kingdom", "Australia", "India", "Germany", "France",
        "Netherlands", "Ireland", "New Zealand", "Singapore", "United Arab Emirates", "South Africa", "Other"
    ];
}

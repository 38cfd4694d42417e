/*
 * A dialog that collects contact details and an activation key. It fills the contact fields from
 * App.Settings when settings exist. On the primary button it awaits LicenseService validation
 * while holding the click open. On success it writes the trimmed contact fields back to settings,
 * sets Activated and hides. On failure it shows an error and stays open, while the secondary
 * button opens a web page without closing. Callers read Activated once the dialog has closed.
 */
using System;
using System.Linq;
using CleanSweep.App.Services;
using CleanSweep.Core.Services;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace CleanSweep.App.Views;

/// <summary>Activation-key dialog: name, e-mail, key, mobile and country; the key is checked by the license service.</summary>
public sealed class SubscriptionDialog : ContentDialog
{
    /// <summary>
    /// This becomes true only after a key passes validation in OnActivate, so closing with "Not
    /// now" or opening the subscribe page leaves it false.
    /// </summary>
    public bool Activated { get; private set; }

    private readonly TextBox _name = new() { PlaceholderText = "Enter name" };
    private readonly TextBox _email = new() { PlaceholderText = "Enter e-mail" };
    private readonly TextBox _key = new() { PlaceholderText = "Enter activation key" };
    private readonly TextBox _mobile = new() { PlaceholderText = "Enter mobile number" };
    private readonly ComboBox _country = new() { PlaceholderText = "Select country", HorizontalAlignment = HorizontalAlignment.Stretch };
    /// <summary>
    /// The status text stays hidden until a validation fails, and OnActivate hides it again at the
    /// start of each new attempt.
    /// </summary>
    private readonly TextBlock _status = new()
    {
        Foreground = (Brush)Application.Current.Resources["DangerBrush"],
        TextWrapping = TextWrapping.Wrap,
        Visibility = Visibility.Collapsed,
        FontSize = 12.5
    };
    private readonly ProgressRing _ring = new() { IsActive = false, Width = 20, Height = 20, HorizontalAlignment = HorizontalAlignment.Left };

    private static readonly string[] Countries =
    {
        "United States", "Canada", "United Kingdom", "Australia", "India", "Germany", "France",
        "Netherlands", "Ireland", "New Zealand", "Singapore", "United Arab Emirates", "South Africa", "Other"
    };

    public SubscriptionDialog()
    {
        Title = "Subscription required";
        PrimaryButtonText = "Activate";
        SecondaryButtonText = "Subscribe";
        CloseButtonText = "Not now";
        DefaultButton = ContentDialogButton.Primary;

        foreach (var c in Countries) _country.Items.Add(c);

        var s = App.Settings;
        if (s is not null)
        {
            _name.Text = s.ContactName;
            _email.Text = s.ContactEmail;
            _mobile.Text = s.ContactMobile;
            // A saved country is selected only if it appears in Countries, so an unknown saved
            // value leaves the placeholder showing.
            if (!string.IsNullOrWhiteSpace(s.ContactCountry) && Countries.Contains(s.ContactCountry)) _country.SelectedItem = s.ContactCountry;
        }

        var panel = new StackPanel { Spacing = 10, Width = 380 };
        panel.Children.Add(new TextBlock { Text = "Enter your activation key", FontSize = 16, FontWeight = Microsoft.UI.Text.FontWeights.SemiBold });
        panel.Children.Add(new TextBlock { Text = "Scanning is free. To apply changes — clean, remove or optimize — activate your key.", TextWrapping = TextWrapping.Wrap, FontSize = 12.5, Foreground = (Brush)Application.Current.Resources["TextFillColorSecondaryBrush"] });
        panel.Children.Add(_name);
        panel.Children.Add(_email);
        panel.Children.Add(_key);
        panel.Children.Add(_mobile);
        panel.Children.Add(_country);
        panel.Children.Add(_ring);
        panel.Children.Add(_status);
        Content = panel;

        PrimaryButtonClick += OnActivate;
        SecondaryButtonClick += OnSubscribe;
    }

    private async void OnActivate(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // The deferral keeps the dialog waiting across the await below, and Cancel is set first so
        // the dialog stays open unless validation succeeds.
        var deferral = args.GetDeferral();
        args.Cancel = true;
        _status.Visibility = Visibility.Collapsed;
        _ring.IsActive = true;
        // Disabling the button stops a second click from starting a parallel validation, and it is
        // enabled again on both outcomes.
        IsPrimaryButtonEnabled = false;

        var ok = await LicenseService.Instance.ValidateLicenseAsync(_key.Text);

        _ring.IsActive = false;
        IsPrimaryButtonEnabled = true;

        if (ok)
        {
            if (App.Settings is { } s)
            {
                s.ContactName = _name.Text.Trim();
                s.ContactEmail = _email.Text.Trim();
                s.ContactMobile = _mobile.Text.Trim();
                // With no country selected, an empty string is stored rather than null.
                s.ContactCountry = _country.SelectedItem as string ?? "";
            }
            Activated = true;
            args.Cancel = false;  // close the dialog
            Hide();
        }
        else
        {
            // If the service gives no LastError, the generic message is shown instead.
            _status.Text = LicenseService.Instance.LastError ?? "Invalid or expired license key.";
            _status.Visibility = Visibility.Visible;
        }
        // Completing the deferral releases the held click on both paths, so the dialog can act on
        // the final Cancel value.
        deferral.Complete();
    }

    private async void OnSubscribe(ContentDialog sender, ContentDialogButtonClickEventArgs args)
    {
        // Cancel is set before the first await, so it takes effect while the handler is still
        // running synchronously, without a deferral.
        args.Cancel = true; // keep the dialog open
        // Launch failures are ignored so the dialog stays usable.
        try { await Windows.System.Launcher.LaunchUriAsync(new Uri("https://www.vendor.example/pc-optimizer/")); } catch { }
    }
}

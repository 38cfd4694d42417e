using System.Runtime.InteropServices;
using H.NotifyIcon.Core;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;

namespace CleanSweep.App.Services;

/// <summary>
/// The notification-area icon: a click restores the window, the menu offers Open and Exit.
/// Its events come from the icon's own message thread; the owner marshals them.
/// </summary>
public sealed class TrayIcon : IDisposable
{
    private readonly Window _owner;
    private readonly TrayIconWithContextMenu _icon;

    public event Action? OpenRequested;
    public event Action? ExitRequested;

    public TrayIcon(Window owner, string tooltip)
    {
        _owner = owner;
        _icon = new TrayIconWithContextMenu("RalreRio.TrayIcon")
        {
            ToolTip = tooltip,
            Icon = LoadIcon(),
            ContextMenu = new PopupMenu
            {
                Items =
                {
                    new PopupMenuItem("Open", (_, _) => OpenRequested?.Invoke()),
                    new PopupMenuSeparator(),
                    new PopupMenuItem("Exit", (_, _) => ExitRequested?.Invoke()),
                },
            },
        };
        _icon.MessageWindow.MouseEventReceived += (_, e) =>
        {
            if (e.MouseEvent is MouseEvent.IconLeftMouseUp or MouseEvent.IconDoubleClick) OpenRequested?.Invoke();
        };
        _icon.Create();
    }

    /// <summary>Restores the window from the tray (or a minimised state) and brings it to the front.</summary>
    public void ShowWindow()
    {
        if (_owner.AppWindow.Presenter is OverlappedPresenter { State: OverlappedPresenterState.Minimized } p) p.Restore();
        _owner.AppWindow.Show();
        _owner.Activate();
        SetForegroundWindow(WinRT.Interop.WindowNative.GetWindowHandle(_owner));
    }

    /// <summary>Hides the window; the app keeps running in the tray.</summary>
    public void HideWindow() => _owner.AppWindow.Hide();

    public void Dispose() => _icon.Dispose();

    /// <summary>The app's icon file, or Windows' default application icon when it is missing.</summary>
    private static IntPtr LoadIcon()
    {
        const uint IMAGE_ICON = 1, LR_LOADFROMFILE = 0x10, LR_DEFAULTSIZE = 0x40;
        var path = Path.Combine(AppContext.BaseDirectory, "Assets", "app.ico");
        var icon = File.Exists(path) ? LoadImage(IntPtr.Zero, path, IMAGE_ICON, 0, 0, LR_LOADFROMFILE | LR_DEFAULTSIZE) : IntPtr.Zero;
        return icon != IntPtr.Zero ? icon : LoadIconW(IntPtr.Zero, new IntPtr(32512) /* IDI_APPLICATION */);
    }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr LoadImage(IntPtr instance, string name, uint type, int cx, int cy, uint load);

    [DllImport("user32.dll")]
    private static extern IntPtr LoadIconW(IntPtr instance, IntPtr name);

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hwnd);
}

// Stand-in for Syncfusion SfPopupLayout (no registry here serves it), Forms and Android sides:
// a shown popup stays on the device's screen, Phone.Popups, until it is closed.
using Android;
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class PopupView
    {
        public string HeaderTitle { get; set; }
        public DataTemplate ContentTemplate { get; set; }
    }

    public class SfPopupLayout : ContentView
    {
        public PopupView PopupView { get; } = new PopupView();

        // Without the renderer's Init the device has no way to show a popup.
        public void Show()
        {
            if (Android.PopupLayout.SfPopupLayoutRenderer.Initialized)
                Phone.Popups.Add(this);
        }
    }
}

namespace Syncfusion.XForms.Android.PopupLayout
{
    public class SfPopupLayoutRenderer
    {
        internal static bool Initialized;

        public static void Init() => Initialized = true;
    }
}

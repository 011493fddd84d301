// Stand-in for Xamarin.Forms' Android platform: Forms.Init, FormsAppCompatActivity and renderers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public class ViewInitializedEventArgs : EventArgs
    {
        public VisualElement View { get; internal set; }
        public global::Android.Views.View NativeView { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            IsInitialized = true;
            Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Platform.Android.PlatformServices>();
            DependencyService.Register<Platform.Android.SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        internal static void OnViewInitialized(object sender, ViewInitializedEventArgs e) => ViewInitialized?.Invoke(sender, e);
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable
    {
        global::Android.Views.View View { get; }

        void SetElement(VisualElement element);
    }

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        // What is on the screen.
        public List<ViewInitializedEventArgs> Views { get; } = new List<ViewInitializedEventArgs>();

        protected void LoadApplication(Application application)
        {
            foreach (var element in new Element[] { application.MainPage }.Concat(application.MainPage.Descendants()).OfType<VisualElement>())
            {
                var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element);
                renderer?.SetElement(element);
                // An element with no registered renderer gets a bare native View here;
                // Xamarin.Forms would use its default renderers.
                var shown = new ViewInitializedEventArgs { View = element, NativeView = renderer?.View ?? new global::Android.Views.View() };
                Views.Add(shown);
                Forms.OnViewInitialized(this, shown);
            }
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // What the Forms core asks of the platform.
    class PlatformServices : DispatchProxy
    {
        /// <summary>
        /// Only these three members are answered; every other platform service call throws
        /// NotSupportedException, unlike the real Android platform.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
            "get_RequestedTheme" => OSAppTheme.Unspecified,
            "get_RuntimePlatform" => Device.Android,
            _ => throw new NotSupportedException(method.Name)
        };
    }
}

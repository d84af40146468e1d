// Stand-in for the phone: the Silverlight types of System.Windows that torriVel uses. It draws nothing:
// LoadComponent creates the elements of a XAML kept in the app's resources and hooks their events.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public class Application
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public FrameworkElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void Raise(Exception e) => UnhandledException?.Invoke(this, new ApplicationUnhandledExceptionEventArgs(e));

        // "/MainPage.xaml" or "/torriVel;component/views/ContentPage.xaml?content_id=7": the resource at views/ContentPage.xaml, or null
        internal static XElement Xml(Assembly app, string uri)
        {
            var resource = app.GetManifestResourceStream(Regex.Replace(uri, @"^/([^/]*;component/)?|\?.*", ""));
            return resource == null ? null : XElement.Load(resource);
        }

        internal static Type Class(Assembly app, XElement xaml) => app.GetType((string)xaml.Attribute(X + "Class"));

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            foreach (XElement x in Xml(component.GetType().Assembly, resourceLocator.OriginalString).Descendants())
                if (!x.Ancestors().Any(a => a.Name.LocalName == "DataTemplate") && Create(x, component, null) is FrameworkElement element)
                    ((FrameworkElement)component).Elements.Add(element);
        }

        // An element of the phone's, with its x:Name, its events hooked to the component's methods and its {Binding P} set from item.P;
        // null for what only lays out (RowDefinition, DataTemplate, Grid.RowDefinitions…).
        static object Create(XElement x, object component, object item)
        {
            Type type = typeof(Application).Assembly.GetTypes().FirstOrDefault(t => t.Name == x.Name.LocalName);
            if (type == null)
                return null;
            object created = Activator.CreateInstance(type);
            foreach (XAttribute a in x.Attributes())
            {
                EventInfo e = type.GetEvent(a.Name.LocalName);
                if (e != null)
                    e.AddEventHandler(created, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
                else if (a.Name == X + "Name")
                    ((FrameworkElement)created).Name = a.Value;
                else if (a.Value.StartsWith("{Binding "))
                {
                    PropertyInfo p = type.GetProperty(a.Name.LocalName);
                    // A binding is read once, when the element is created, and does not follow
                    // later changes to the item's properties as a Silverlight binding does.
                    object value = item.GetType().GetProperty(a.Value.Substring(9).TrimEnd('}')).GetValue(item, null);
                    p.SetValue(created, p.PropertyType == typeof(Uri) ? new Uri((string)value, UriKind.Relative) : value, null);
                }
            }
            if (created is ListBox list)
            {
                XElement template = x.Descendants().First(d => d.Name.LocalName == "DataTemplate").Elements().First();
                list.Template = i => (FrameworkElement)Create(template, component, i);
            }
            if (item != null)
                ((FrameworkElement)created).DataContext = item;
            return created;
        }
    }

    public class FrameworkElement
    {
        // what LoadComponent created for this page, in the XAML's order
        internal readonly List<FrameworkElement> Elements = new List<FrameworkElement>();

        public string Name { get; set; }
        public object DataContext { get; set; }

        /// <summary>
        /// Only the page's own list is searched, so FindName on a child element finds nothing,
        /// where Silverlight searches the whole namescope.
        /// </summary>
        public object FindName(string name) => Elements.FirstOrDefault(e => e.Name == name);
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Silverlight's arguments also carry Handled, which lets a handler keep the app running, and
    /// these have no such property.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception e)
        {
            ExceptionObject = e;
        }

        public Exception ExceptionObject { get; private set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class Canvas : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ListBox : FrameworkElement
    {
        // the ItemTemplate: an element for each item
        internal Func<object, FrameworkElement> Template;
        internal List<FrameworkElement> Items = new List<FrameworkElement>();

        public IEnumerable ItemsSource
        {
            // ItemsSource can only be set here, and its items become elements once, while
            // Silverlight's ListBox also returns it and follows an ObservableCollection's later
            // changes.
            set { Items = value.Cast<object>().Select(Template).ToList(); }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class HyperlinkButton : FrameworkElement
    {
        public object Content { get; set; }
        public Uri NavigateUri { get; set; }
        public event EventHandler<RoutedEventArgs> Click;

        internal void Tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
            PhoneApplicationFrame.Root.Navigate(NavigateUri);
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

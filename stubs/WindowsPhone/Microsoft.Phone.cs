// Stand-in for the phone: the Microsoft.Phone types that torriVel uses. It draws nothing.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
    }

    public class WebBrowser : FrameworkElement
    {
        // what the page last gave it
        internal string Html;

        public void NavigateToString(string html)
        {
            Html = html;
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        internal static PhoneApplicationFrame Root;
        internal readonly Stack<FrameworkElement> BackStack = new Stack<FrameworkElement>();

        public PhoneApplicationFrame()
        {
            Root = this;
        }

        public FrameworkElement Content { get; private set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Creates the page that the XAML at source names in its x:Class.
        public bool Navigate(Uri source)
        {
            // Here the page is created and Navigated is raised before Navigate returns, with empty
            // arguments, while the phone navigates asynchronously and passes the Uri and the page.
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = Application.Xml(app, source.OriginalString);
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            var page = (FrameworkElement)Activator.CreateInstance(Application.Class(app, xaml));
            if (Content != null)
                BackStack.Push(Content);
            Show(page);
            return true;
        }

        internal void GoBack() => Show(BackStack.Pop());

        void Show(FrameworkElement page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        /// <summary>
        /// Activated and Deactivated are never raised here, while the phone raises them when the
        /// app goes to the background and comes back.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void Launch() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void Close() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}

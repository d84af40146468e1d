// Stand-in for the phone: it starts the app as the phone does and runs it on one UI thread.
// Its screen is standard output; its keys are lines on standard input: a link's number taps it, "back" is the Back key.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public class Phone : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Assembly app;
        readonly TextWriter screen;
        bool open = true;
        int operations;
        string shown;

        // The calling thread becomes the UI thread.
        public Phone(Assembly app, TextWriter screen)
        {
            this.app = app;
            this.screen = screen;
            SetSynchronizationContext(this);
        }

        // mono WindowsPhone.exe torriVel.dll
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            var phone = new Phone(Assembly.LoadFrom(args[0]), Console.Out);
            phone.Post(_ => phone.Start(), null);
            new Thread(() =>
            {
                string key;
                while ((key = Console.ReadLine()) != null)
                    phone.Post(k => phone.Press((string)k), key.Trim());
                phone.Post(_ => phone.Close(), null);
            }) { IsBackground = true }.Start();
            try
            {
                while (phone.open)
                    phone.Run(phone.queue.Take());
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetBaseException().Message);
                return 1;
            }
            return 0;
        }

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        // WebClient's fetches under way
        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        // Runs the UI thread until nothing is queued for it and no fetch is under way, or until the given moment.
        public void Pump(Func<bool> until = null)
        {
            while (open && until?.Invoke() != true && (queue.Count > 0 || operations > 0))
                Run(queue.Take());
        }

        // An action of the UI thread; then the page, if it changed.
        void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Application.Current?.Raise(e);
                throw;
            }
            string now = Screen();
            if (open && now != shown)
                screen.Write(shown = now);
        }

        // Creates the App that App.xaml names, raises Launching and opens the manifest's first page.
        public void Start()
        {
            IsolatedStorageSettings.settings = null;
            Activator.CreateInstance(Application.Class(app, Application.Xml(app, "App.xaml")));
            PhoneApplicationService.Current.Launch();
            XElement task = Application.Xml(app, "Properties/WMAppManifest.xml").Descendants("DefaultTask").First();
            PhoneApplicationFrame.Root.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
        }

        public void Press(string key)
        {
            PhoneApplicationFrame frame = PhoneApplicationFrame.Root;
            List<HyperlinkButton> links = frame.Content.Elements.OfType<ListBox>().SelectMany(l => l.Items).OfType<HyperlinkButton>().ToList();
            if (key == "back" && frame.BackStack.Count > 0)
                frame.GoBack();
            else if (key == "back")
                Close();
            else if (int.TryParse(key, out int n) && n > 0 && n <= links.Count)
                links[n - 1].Tap();
        }

        public void Close()
        {
            PhoneApplicationService.Current.Close();
            IsolatedStorageSettings.ApplicationSettings.Save();
            open = false;
        }

        // The current page: each TextBlock's text, each ListBox's links, numbered, and the WebBrowser's HTML.
        public string Screen()
        {
            FrameworkElement page = PhoneApplicationFrame.Root.Content;
            var text = new StringBuilder().AppendLine("== " + page.GetType().Name);
            int n = 0;
            foreach (FrameworkElement e in page.Elements)
            {
                if (e is TextBlock block)
                    text.AppendLine(block.Text);
                if (e is ListBox list)
                {
                    text.AppendLine("-- " + list.Name);
                    foreach (HyperlinkButton link in list.Items.OfType<HyperlinkButton>())
                        text.AppendLine(++n + ". " + link.Content);
                }
                if (e is WebBrowser browser)
                    text.AppendLine(browser.Html);
            }
            return text.ToString();
        }
    }
}

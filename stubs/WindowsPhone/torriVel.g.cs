// Stand-in for the phone: what the Windows Phone build generates from torriVel's XAML
// (the x:Name fields and InitializeComponent); compiled into the app by src/torriVel.csproj.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace torriVel
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/torriVel;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class MainPage : PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal ListBox ListHotNews;
        internal ListBox ListColumn;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/torriVel;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            ListHotNews = (ListBox)FindName("ListHotNews");
            ListColumn = (ListBox)FindName("ListColumn");
        }
    }

    public partial class ContentPage : PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal Canvas canvas1;
        internal TextBlock txtTitle;
        internal TextBlock txtInfo;
        internal WebBrowser BrowserContent;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/torriVel;component/views/ContentPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            canvas1 = (Canvas)FindName("canvas1");
            txtTitle = (TextBlock)FindName("txtTitle");
            txtInfo = (TextBlock)FindName("txtInfo");
            BrowserContent = (WebBrowser)FindName("BrowserContent");
        }
    }
}

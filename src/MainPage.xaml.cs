/*
 * Shows two news lists on the main page. Each list is first filled from isolated storage, then
 * refreshed from an HTTP endpoint. Each list lives in three places under one key: the list
 * control's ItemsSource, PhoneApplicationService state read by ContentPage, and
 * IsolatedStorageSettings for the next start. The two downloads run independently, so either may
 * finish first or not at all. A failed request leaves the earlier copy in place. Tapping an item's
 * hyperlink records its Content_id in state for ContentPage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace torriVel
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            // Must run first, because ListHotNews and ListColumn are created by it.
            InitializeComponent();
            //读取本地数据
            if (IsolatedStorageSettings.ApplicationSettings.Contains("contentList"))
            {
                // The as-cast gives null if the stored value is not a List<Content>, which leaves
                // the list empty.
                ListHotNews.ItemsSource = IsolatedStorageSettings.ApplicationSettings["contentList"] as List<Content>;
                PhoneApplicationService.Current.State["contentList"] = IsolatedStorageSettings.ApplicationSettings["contentList"] as List<Content>;
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("columnContentList"))
            {
                ListColumn.ItemsSource = IsolatedStorageSettings.ApplicationSettings["columnContentList"] as List<Content>;
                PhoneApplicationService.Current.State["columnContentList"] = IsolatedStorageSettings.ApplicationSettings["columnContentList"] as List<Content>;
            }
            // The requests are started after the cached lists are bound, so stored items show
            // while the downloads run.
            GetNewsFromHttp("http://www.news.example/mobilesource/goal/hotnews.php?platform=android&start=0&count=10");
            GetColumnFromHttp("http://www.news.example/mobilesource/goal/column.php?platform=android&start=0&count=10 ");


        }
        //获取专题列表
        public void GetColumnFromHttp(string url) {
            WebClient wc = new WebClient(); 
            wc.OpenReadCompleted += (sender, e) =>
            {
                // On error, none of the three copies is touched, so the older list stays.
                if (e.Error != null) return;
                StreamReader read = new StreamReader(e.Result);
                string strJson = read.ReadToEnd();
                read.Close();
                List<Content> cList = ContentHelper.GetContentsFromJsonString(strJson);
                //发送状态
                PhoneApplicationService.Current.State["columnContentList"] = cList;
                //显示数据
                ListColumn.ItemsSource = cList;
                //保存状态
                IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
                // Same key the constructor reads on the next start.
                settings["columnContentList"] = cList;
            };
            wc.OpenReadAsync(new Uri(url));
        }

        //获取热点新闻列表
        public void GetNewsFromHttp(string url){
            WebClient wc = new WebClient(); 
            wc.OpenReadCompleted += (sender,e) => {
                // Same flow as GetColumnFromHttp, under the "contentList" key that ContentPage
                // merges in first.
                if (e.Error != null) return;
                StreamReader read = new StreamReader(e.Result);
                string strJson = read.ReadToEnd();
                read.Close();
                List<Content> cList =  ContentHelper.GetContentsFromJsonString(strJson);
                //发送状态
                PhoneApplicationService.Current.State["contentList"] = cList;
                //显示数据
                ListHotNews.ItemsSource = cList;
                //保存状态
                IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
                settings["contentList"] = cList;
            };
            wc.OpenReadAsync(new Uri(url));
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void PanoramaItem_GotFocus(object sender, RoutedEventArgs e)
        {

        }




        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // DataContext is the bound Content item; ContentPage's constructor reads this key and
            // throws if it was never set.
            PhoneApplicationService.Current.State["content_id"] = (((sender as HyperlinkButton).DataContext as Content).Content_id);
        }


    }
}

/*
 * Displays the single article chosen on MainPage. The constructor merges both lists from page
 * state and finds the item whose Content_id equals the stored "content_id". It then shows that
 * item's full text in the browser control, with its title and author. If no item matches, the page
 * stays blank.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
namespace torriVel
{
    public partial class ContentPage : PhoneApplicationPage
    {
        // 构造函数
        public ContentPage()
        {
            InitializeComponent();


            PhoneApplicationService appService = PhoneApplicationService.Current;
            object hotList, columnList; //列表可能还在下载
            appService.State.TryGetValue("contentList", out hotList);
            appService.State.TryGetValue("columnContentList", out columnList);
            // The ?? fallback makes a list that is still downloading, and so absent from state,
            // count as empty.
            List<Content> cList = new List<Content>(hotList as List<Content> ?? new List<Content>());
            cList.AddRange(columnList as List<Content> ?? new List<Content>());
            string content_id = appService.State["content_id"].ToString();
            Content curContent = null;
            foreach (Content item in cList)
            {
                if (item.Content_id == content_id) { curContent = item; break; }
            }
            if (curContent == null) return;
            
            // Example: serialized "\"<p>x<\\/p>\"" becomes "\"<p>x</p>\"", still wrapped in
            // quotes.
            string HTMLContent = ContentHelper.ConvertExtendedASCII(curContent.Fulltext).Replace("\\/","/").Replace("\\r\\n", "").Replace("\\\"","\"");

            
            // Substring drops the first and last chars, the JSON quotes, leaving <p>x</p>.
            if (HTMLContent.Length >= 2)
                HTMLContent = HTMLContent.Substring(1, HTMLContent.Length - 2); //去掉两边的引号

            this.BrowserContent.NavigateToString(HTMLContent);
            this.txtTitle.Text = curContent.Subject;
            this.txtInfo.Text = "作者：" + curContent.Author;
        }
    }
}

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
            List<Content> cList = new List<Content>(appService.State["contentList"] as List<Content>);
            cList.AddRange(appService.State["columnContentList"] as List<Content>);
            string content_id = appService.State["content_id"].ToString();
            Content curContent = null;
            foreach (Content item in cList)
            {
                if (item.Content_id == content_id) { curContent = item; break; }
            }
            
            string HTMLContent = ContentHelper.ConvertExtendedASCII(curContent.Fulltext).Replace("\\/","/").Replace("\\r\\n", "").Replace("\\\"","\"");

            
            if (HTMLContent.Length >= 2)
                HTMLContent = HTMLContent.Substring(1, HTMLContent.Length - 2); //去掉两边的引号

            this.BrowserCotent.NavigateToString(HTMLContent);
            this.txtTitle.Text = curContent.Subject;
            this.txtInfo.Text = "作者：" + curContent.Author;
        }
    }
}

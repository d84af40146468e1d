/*
 * Checks that one article of the news site's JSON becomes a Content with its null author as an
 * empty string, its image paths unescaped and stripped of the trailing line break, and a
 * Content_uri that puts content_id 7 into the article page's query.
 */
using torriVel;
using Xunit;

public class ContentHelperTests
{
    [Fact]
    public void JsonArticleBecomesContent()
    {
        Content c = ContentHelper.GetContentsFromJsonString(@"[{""content_id"": ""7"", ""subject"": ""标题"", ""introtext"": """", ""fulltext"": """",
            ""publish_time"": """", ""ordering"": ""1"", ""cat_id"": ""3"", ""author"": null, ""image_path"": ""http:\/\/img.news.example\/7.jpg"",
            ""thumb_path"": ""http:\/\/img.news.example\/7_s.jpg\r\n"", ""status"": ""1"", ""error"": """", ""modified"": """"}]")[0];
        Assert.Equal("", c.Author);
        Assert.Equal("http://img.news.example/7.jpg", c.Image_path);
        Assert.Equal("http://img.news.example/7_s.jpg", c.Thumb_path);
        Assert.Equal("/torriVel;component/views/ContentPage.xaml?content_id=7", c.Content_uri);
    }
}

using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Windows;
using Microsoft.Phone;
using Microsoft.Phone.Shell;
using torriVel;
using Xunit;

// The app on the stand-in phone, started as the phone starts it, with stubs/news serving news.json.
public class PhoneTests
{
    /// <summary>
    /// Links are numbered across both lists in order, so the two column entries are 4 and 5, after
    /// the three headlines.
    /// </summary>
    const string MainScreen = "== MainPage\n-- ListHotNews\n1. 国家队公布新一期集训名单\n2. 联赛第八轮：主队两球取胜\n3. 亚冠小组赛抽签揭晓\n"
        + "-- ListColumn\n4. 专栏：青训之路\n5. 专栏：看台上的声音\n";

    // Every launch here shares one process, and a launch that is not pumped to the end never reads its responses:
    // two such launches would use up Mono's two connections.
    static PhoneTests()
    {
        ServicePointManager.DefaultConnectionLimit = 100;
    }

    static Phone Launch(bool keptLists)
    {
        if (!keptLists)
        {
            IsolatedStorageSettings.ApplicationSettings.Clear();
            IsolatedStorageSettings.ApplicationSettings.Save();
        }
        var phone = new Phone(typeof(App).Assembly, TextWriter.Null);
        phone.Start();
        return phone;
    }

    [Fact]
    public void LaunchShowsBothListsFromTheNewsSite()
    {
        Phone phone = Launch(keptLists: false);
        phone.Pump();
        Assert.IsType<MainPage>(((App)Application.Current).RootFrame.Content);
        Assert.Equal(MainScreen, phone.Screen());
        foreach (string list in new[] { "contentList", "columnContentList" })
            Assert.Same(PhoneApplicationService.Current.State[list], IsolatedStorageSettings.ApplicationSettings[list]);
    }

    [Fact]
    public void ListsKeptAtCloseShowAtOnceAtTheNextLaunch()
    {
        Phone phone = Launch(keptLists: false);
        phone.Pump();
        phone.Close();
        // This second launch is never pumped, so both lists must come straight from the settings
        // that the Close above saved.
        Assert.Equal(MainScreen, Launch(keptLists: true).Screen());
    }

    [Fact]
    public void TappingAHeadlineOpensItsArticleAndBackReturns()
    {
        Phone phone = Launch(keptLists: false);
        phone.Pump();
        phone.Press("4");
        Assert.Equal("== ContentPage\n专栏：青训之路\n作者：陈刚\n<p>&#38738;&#35757;&#19981;&#26159;\"&#36895;&#25104;&#29677;\"&#12290;</p>"
            + "<p>&#23427;&#38656;&#35201;&#21313;&#24180;&#12290;</p>\n", phone.Screen());
        phone.Press("back");
        Assert.Equal(MainScreen, phone.Screen());
    }

    [Fact]
    public void AHeadlineOpensWhileTheOtherListIsStillOnItsWay()
    {
        Phone phone = Launch(keptLists: false);
        // Pumping stops as soon as the first list reaches State, so the other list's fetch can
        // still be under way when headline 1 is tapped.
        phone.Pump(until: () => PhoneApplicationService.Current.State.Count > 0);
        phone.Press("1");
        Assert.StartsWith("== ContentPage\n", phone.Screen());
        phone.Pump();
        // Back returns to the same MainPage object, which by then must show the list that arrived
        // while the article was open.
        phone.Press("back");
        Assert.Equal(MainScreen, phone.Screen());
    }
}

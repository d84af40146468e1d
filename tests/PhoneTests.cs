using System.IO;
using System.Windows;
using Microsoft.Phone;
using torriVel;
using Xunit;

// The app on the stand-in phone, started as the phone starts it.
public class PhoneTests
{
    static Phone Launch()
    {
        var phone = new Phone(typeof(App).Assembly, TextWriter.Null);
        phone.Start();
        return phone;
    }

    [Fact]
    public void LaunchOpensMainPage()
    {
        Launch();
        Assert.IsType<MainPage>(((App)Application.Current).RootFrame.Content);
    }
}

/*
 * Opens a Twitter form on a local address and checks the title and that the browser fills the
 * client area and holds the address. It then checks that closing the form disposes the browser.
 */
using System.Windows.Forms;
using UniShareCore;
using UniShareWindows;
using Xilium.CefGlue.WindowsForms;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void ShowsThePlatformAndAddress()
    {
        var form = new MainForm(PlatformType.Twitter, "http://127.0.0.1:8080/");
        form.Show();
        var browser = (CefWebBrowser)form.Controls[0];
        Assert.Equal("Twitter", form.Text);
        Assert.Equal(form.ClientSize, browser.Size);
        Assert.Equal("http://127.0.0.1:8080/", browser.Text);
        form.Close();
        Assert.True(browser.IsDisposed);
    }
}

/*
 * Drives the article editor's main form through login, article listing, download and logout
 * against a local HTTP site on port 47811, which a background thread starts once per process. Each
 * test returns early when InParent() is true; otherwise it logs in through the login helper, which
 * sets the SiteUrl setting, fills in the credentials, clicks the login button and waits for the
 * status text to settle. Some tests then point SiteUrl at port 1, where they expect connections to
 * fail, and check the status label, buttons, shown messages or files written to a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CodeProjectArticleEditor.Properties;
using Xunit;

namespace CodeProjectArticleEditor.Tests
{
/// <summary>
/// Runs frmMain against the stand-in site, which the test host serves on a background thread.
/// </summary>
public class OnlineTests : ChildTest
{
    /// <summary>
    /// Base URL of the local site; its port matches the one passed to the site's Main and the one
    /// probed before use.
    /// </summary>
    const string Site = "http://127.0.0.1:47811/";
    /// <summary>
    /// Lazy, so the site thread starts at most once per process however many test instances are
    /// built; Value returns true only after a TCP connection to the port succeeds.
    /// </summary>
    static readonly Lazy<bool> siteStarted = new Lazy<bool>(() =>
        {
            // IsBackground lets the process end while the site's Main is still serving.
            new Thread(() => CodeProjectSite.Program.Main(new[] { "47811" })) { IsBackground = true }.Start();
            // Polls until a connection is accepted; a refused connection throws and is caught as
            // false, so tests don't race the site's startup.
            WaitFor(() => { try { new TcpClient("127.0.0.1", 47811).Close(); return true; } catch { return false; } });
            return true;
        });

    /// <summary>
    /// Every text the status label takes, in order, so a test can check the whole login sequence.
    /// </summary>
    List<string> statuses = new List<string>();

    public OnlineTests()
    {
        // Construction forces the site to start only when not running as a child.
        if(!InChild)
            Assert.True(siteStarted.Value);
    }

    frmMain login(string email, string password, string site = Site)
    {
        // Set before Start; tests may change it afterwards to send later requests elsewhere.
        Settings.Default["SiteUrl"] = site;
        frmMain form = Start();
        // Subscribed before the click so the brief connecting and logging-in texts are also
        // captured.
        Get<ToolStripStatusLabel>(form, "lblProcessInfo").TextChanged += (s, e) => statuses.Add(Status(form));
        Get<TextBox>(form, "txtEmail").Text = email;
        Get<TextBox>(form, "txtPwd").Text = password;
        Click(form, "btnLoginLogout");
        // 'Connecting...' and 'Connected, logging in...' start with Conn and the listing text
        // starts with 'Logged in as', so the wait ends only on outcomes such as 'Hello ...',
        // 'Login failed!' or 'Error: Connection failed!'.
        WaitFor(() => !Status(form).StartsWith("Conn") && !Status(form).StartsWith("Logged in as"));
        return form;
    }

    [Fact]
    public void LoginListsTheMembersArticles()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        // Exactly these four texts in this order; an extra or repeated status fails the test.
        Assert.Equal(new[] { "Connecting...", "Connected, logging in...",
            "Logged in as John Smith. Please wait while articles are being listed...",
            "Hello jsmith, you have 2 article(s) and your average article rating is 4,25." }, statuses);
        ComboBox articles = Get<ComboBox>(form, "cbArticles");
        Assert.True(articles.Visible);
        Assert.Equal(new[] { "Drawing A Diagram", "A Small Text/CSV Parser" }, articles.Items.Cast<string>());
        Assert.Equal("Logout", Get<Button>(form, "btnLoginLogout").Text);
        Assert.True(Get<Button>(form, "btnEdit").Enabled);
    }

    [Fact]
    public void LoginWithAWrongPasswordFails()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "wrong");
        Assert.Equal("Login failed!", Status(form));
        Assert.Equal("Login", Get<Button>(form, "btnLoginLogout").Text);
        Assert.True(Get<Button>(form, "btnLoginLogout").Enabled);
    }

    [Fact]
    public void LoginWithNoSiteSaysTheConnectionFailedAndCanBeTriedAgain()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret", "http://127.0.0.1:1/");
        Assert.Equal("Error: Connection failed!", Status(form));
        // After changing only the setting, the retry is expected to reach 'Hello'.
        Settings.Default["SiteUrl"] = Site;
        Click(form, "btnLoginLogout");
        WaitFor(() => Status(form).StartsWith("Hello"));
    }

    [Fact]
    public void LoginOfAMemberWithNoArticlesShowsNoList()
    {
        if(InParent())
            return;
        frmMain form = login("jane@example.com", "letmein");
        Assert.Equal("Hello jdoe, you have 0 article(s) and your average article rating is 0,00.", Status(form));
        Assert.False(Get<ComboBox>(form, "cbArticles").Visible);
    }

    [Fact]
    public void ChoosingAnArticleShowsItsInfo()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        // Index 1 is the second title; the status is asserted right away, without WaitFor.
        Get<ComboBox>(form, "cbArticles").SelectedIndex = 1;
        Assert.Equal("Posted 2012-06-02, 830 views, rated 4.00", Status(form));
    }

    [Fact]
    public void DownloadAndEditWithNothingChosenAsksForAnArticle()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        Click(form, "btnEdit");
        // Single fails on zero messages as well as on more than one.
        Assert.Equal("Please select an article to edit.", Messages.Single());
    }

    [Fact]
    public void DownloadAndEditSavesTheArticleAndItsImages()
    {
        // Called before the InParent check, so it runs in both branches.
        string folder = Folder();
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        // The download is saved here, named after the article title plus .cpa.
        Settings.Default.LastSelectedPath = folder;
        Get<ComboBox>(form, "cbArticles").SelectedIndex = 0;
        Click(form, "btnEdit");
        string file = Path.Combine(folder, "Drawing A Diagram.cpa");
        WaitFor(() => File.Exists(file));
        Assert.Equal(Header + "<p>This article draws a small diagram.</p><p><img src=\"diagram.png\" alt=\"Diagram\" /></p>",
            File.ReadAllText(file, Encoding.UTF8));
        // The saved image must equal, byte for byte, the file in ExeFolder's images folder.
        Assert.Equal(File.ReadAllBytes(Path.Combine(ExeFolder, "images", "diagram.png")),
            File.ReadAllBytes(Path.Combine(folder, "diagram.png")));

        // A character not allowed in a file name becomes '_'.
        Get<ComboBox>(form, "cbArticles").SelectedIndex = 1;
        Click(form, "btnEdit");
        // Also stops on a message, so an error fails at the next assert instead of waiting.
        WaitFor(() => File.Exists(Path.Combine(folder, "A Small Text_CSV Parser.cpa")) || Messages.Count > 0);
        Assert.Empty(Messages);
    }

    [Fact]
    public void AFailedDownloadSaysSoAndWritesNoFile()
    {
        string folder = Folder();
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        Settings.Default.LastSelectedPath = folder;
        // Changed after login, so only the download goes to the failing address.
        Settings.Default["SiteUrl"] = "http://127.0.0.1:1/";
        Get<ComboBox>(form, "cbArticles").SelectedIndex = 0;
        Click(form, "btnEdit");
        WaitFor(() => Messages.Count > 0);
        Assert.StartsWith("Error: ", Messages.Single());
        // No partial file may be left in the folder.
        Assert.Empty(Directory.GetFiles(folder));
    }

    [Fact]
    public void LogoutEndsTheSession()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        Click(form, "btnLoginLogout");
        // 'Please wait...' is the in-progress text; the outcome is read once it changes.
        WaitFor(() => Status(form) != "Please wait...");
        Assert.Equal("Logged out.", Status(form));
        Assert.False(Get<ComboBox>(form, "cbArticles").Visible);
        Assert.Equal("Login", Get<Button>(form, "btnLoginLogout").Text);
    }

    [Fact]
    public void AFailedLogoutSaysErrorAndStaysLoggedIn()
    {
        if(InParent())
            return;
        frmMain form = login("john@example.com", "secret");
        // Only the logout request goes to the failing address, so the form must keep the session,
        // with the button still enabled and reading Logout.
        Settings.Default["SiteUrl"] = "http://127.0.0.1:1/";
        Click(form, "btnLoginLogout");
        WaitFor(() => Status(form) != "Please wait...");
        Assert.Equal("Error!", Status(form));
        Assert.Equal("Logout", Get<Button>(form, "btnLoginLogout").Text);
        Assert.True(Get<Button>(form, "btnLoginLogout").Enabled);
    }
}
}

/*
 * Drives the main window without the network. Every test calls InParent: in the test host it runs
 * the same test in a child process and checks the exit code and output. In the child it returns
 * false, so the body starts frmMain and works its buttons, links and dialogs. Code before InParent
 * runs in both processes, so files and static answers such as FileToOpen exist in the child too.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CodeProjectArticleEditor.Properties;
using Xunit;

namespace CodeProjectArticleEditor.Tests
{
public class OfflineTests : ChildTest
{
    [Fact]
    public void StartShowsTheVersionAndImages()
    {
        if(InParent())
            return;
        frmMain form = Start();
        Assert.Equal("CodeProject Article Editor v" + Application.ProductVersion + " - Jane Doe", form.Text);
        Assert.DoesNotContain("[VersionInfo]", form.Text);
        foreach(string button in new[] { "btnLoginLogout", "btnEdit", "btnNew", "btnBrowse" })
            Assert.NotNull(Get<Button>(form, button).Image);
        Assert.NotNull(Get<PictureBox>(form, "pbMain").Image);
        Assert.NotNull(form.Icon);
        Assert.Empty(Messages);
    }

    [Fact]
    public void StartWithoutTheEditorPageSaysSoAndExits()
    {
        string editor = Path.Combine(ExeFolder, "RequiredFiles", "Editor.htm");
        if(!InChild)
        {
            try
            {
                // The child moves Editor.htm aside and should never return, because the program is
                // expected to end with exit code 255. The parent moves the file back in finally,
                // so later tests find it even when this one fails.
                InParent(255);
                Assert.Contains("CKEditor couldn't be found!", Output);
            }
            finally
            { File.Move(editor + ".moved", editor); }
            return;
        }
        File.Move(editor, editor + ".moved");
        Start();
        throw new Exception("The program didn't exit.");
    }

    [Fact]
    public void OpensTheFileGivenAsTheFirstArgument()
    {
        string file = Path.Combine(Folder(), "given.cpa");
        File.WriteAllText(file, Header + "<p>Given</p>", Encoding.UTF8);
        if(InParent(0, file))
            return;
        frmMain form = Start();
        // htmlData holds the file's text after the header, here "<p>Given</p>".
        Assert.Equal("<p>Given</p>", Get<string>(form, "htmlData"));
        Assert.Empty(Messages);
    }

    [Fact]
    public void AnInvalidFileGivenAsTheFirstArgumentEndsTheProcess()
    {
        string file = Path.Combine(Folder(), "invalid.cpa");
        File.WriteAllText(file, "<p>No header</p>", Encoding.UTF8);
        if(InParent(255, file))
        {
            Assert.Contains("Unable to edit the file. It may not be a valid CodeProject article file.", Output);
            return;
        }
        Start();
    }

    [Fact]
    public void CreateNewAsksAgainForAnEmptyNameAndWritesTheTemplate()
    {
        string folder = Folder();
        if(InParent())
            return;
        frmMain form = Start();
        Settings.Default.LastSelectedPath = folder;
        // The empty name is refused with one message box, and the prompt comes back for "My
        // Article"; an empty Names afterwards proves there were exactly two prompts.
        Names.Enqueue("");
        Names.Enqueue("My Article");
        Click(form, "btnNew");
        Assert.Empty(Names);
        Assert.Equal("Invalid file name!.", Messages.Single());
        string template = File.ReadAllText(Path.Combine(ExeFolder, "RequiredFiles", "codeproject_template.htm"));
        Assert.Equal(Header + template, File.ReadAllText(Path.Combine(folder, "My Article.cpa")));
        Assert.Equal(template, Get<string>(form, "htmlData"));
        // Reload rereads the stored settings, so this passes only if the folder was saved, not
        // just held in memory.
        Settings.Default.Reload();
        Assert.Equal(folder, Settings.Default.LastSelectedPath);
    }

    [Fact]
    public void CreateNewCancelledAtTheNamePromptWritesNothing()
    {
        string folder = Folder();
        if(InParent())
            return;
        frmMain form = Start();
        Settings.Default.LastSelectedPath = folder;
        // A null name makes answer press Cancel.
        Names.Enqueue(null);
        Click(form, "btnNew");
        Assert.Equal("Cancelled.", Status(form));
        Assert.Empty(Directory.GetFiles(folder));
    }

    [Fact]
    public void BrowseOpensTheChosenFile()
    {
        string folder = Folder();
        // Set before InParent because the child, which runs these lines too, needs it to answer
        // the open dialog.
        FileToOpen = Path.Combine(folder, "chosen.cpa");
        File.WriteAllText(FileToOpen, Header + "<p>Chosen</p>", Encoding.UTF8);
        if(InParent())
            return;
        frmMain form = Start();
        Click(form, "btnBrowse");
        Assert.Equal("<p>Chosen</p>", Get<string>(form, "htmlData"));
        Assert.Empty(Messages);
        Assert.Equal(folder, Settings.Default.LastSelectedPath);
    }

    [Fact]
    public void BrowseRefusesAFileWithoutTheHeader()
    {
        FileToOpen = Path.Combine(Folder(), "plain.cpa");
        File.WriteAllText(FileToOpen, "<p>Plain</p>", Encoding.UTF8);
        if(InParent())
            return;
        frmMain form = Start();
        Click(form, "btnBrowse");
        Assert.StartsWith("Unable to edit the file.", Messages.Single());
        Assert.Equal("Invalid CodeProject article file!", Status(form));
    }

    [Fact]
    public void AboutShowsTheAuthorAndExitEndsTheProgram()
    {
        // The host finds the author's name in the output, where answer wrote it when it answered
        // the About box.
        if(InParent())
        {
            Assert.Contains("Jane Doe", Output);
            return;
        }
        frmMain form = Start();
        clickLink(form, "About");
        Assert.Single(Messages);
        // Exit must end the process with code 0, the code InParent expects by default; if
        // clickLink returns, the test fails.
        clickLink(form, "Exit");
        throw new Exception("The program didn't exit.");
    }

    [Fact]
    public void EmailAndPasswordPlaceholdersClearOnEnterAndComeBackWhenLeftEmpty()
    {
        if(InParent())
            return;
        frmMain form = Start();
        // The text boxes hold placeholders. Entering the email box empties "Email", and leaving it
        // empty brings "Email" back; the password box's placeholder is six spaces.
        TextBox email = Get<TextBox>(form, "txtEmail"), password = Get<TextBox>(form, "txtPwd");
        email.Focus();
        Assert.Equal("", email.Text);
        password.Focus();
        Assert.Equal("Email", email.Text);
        Assert.Equal("", password.Text);
        email.Focus();
        Assert.Equal("      ", password.Text);
    }

    static void clickLink(frmMain form, string text)
    {
        // LinkLabel has no public click method, so its protected OnLinkClicked is invoked with the
        // first link, which raises LinkClicked as a mouse click would. Single requires exactly one
        // of the two links to carry the text.
        LinkLabel link = new[] { "llAbout", "llExit" }.Select(n => Get<LinkLabel>(form, n)).Single(l => l.Text == text);
        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
    }
}
}

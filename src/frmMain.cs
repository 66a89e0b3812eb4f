/*
 * Main window of an HTML article editor that hosts an editor page in a WebBrowser control and
 * keeps each article in a .cpa file, which holds a fixed HTML comment header followed by the
 * article HTML, written as UTF-8. An article can come from the command line or Browse (both
 * checked by loadIfValid), from Create New (copied from a template), or from Download & Edit,
 * which signs in through CPExtractor and loads the article through callbacks assigned just before
 * each extractor call. Each of these paths sets htmlData and fileBeingEdited and then navigates to
 * Editor.htm. DocumentCompleted then pushes the HTML into the page, and showTheEditor sets the
 * base URL and hides the cover picture. Save and copy read the HTML back through a page script and
 * strip the base URL, so image paths stay relative to the file's folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CodeProjectArticleEditor.Properties;

namespace CodeProjectArticleEditor
{
public partial class frmMain : Form
{
    /// <summary>
    /// Marker written at the start of every .cpa file. loadIfValid compares the file's first 40
    /// bytes after the BOM with it. Its characters are all ASCII, so its byte count equals its
    /// character count.
    /// </summary>
    const string fileHeader = "<!-- CODEPROJECT_ARTICLE_EDITOR_FILE -->";
    CPExtractor cPExtractor;
    string CKEditorPath;
    /// <summary>
    /// Article HTML without the header. It is handed to the editor page once Editor.htm finishes
    /// loading.
    /// </summary>
    string htmlData;
    string basePath;
    /// <summary>
    /// Target of every save. It is set by the command line, Browse, Create New and Download &amp;
    /// Edit before the editor page is loaded.
    /// </summary>
    string fileBeingEdited;

    public frmMain()
    {
        InitializeComponent();
    }

    void frmMain_Load(object sender, EventArgs e)
    {
        this.Text = this.Text.Replace("[VersionInfo]",
            "v" + Application.ProductVersion);

        CKEditorPath = Path.GetDirectoryName(Application.ExecutablePath) +
            @"\RequiredFiles\Editor.htm";

        // The program cannot work without the editor page, so it ends with exit code -1 instead of
        // opening a useless window.
        if(!File.Exists(CKEditorPath))
        {
            MessageBox.Show(null, "CKEditor couldn't be found!",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Environment.Exit(-1);
        }

        cPExtractor = new CPExtractor(this);

        // Assigned once here and run after the article list loads. It only fills the UI from the
        // extractor's fields. For example, a rating text "Average rating: 4.5" would be shown as
        // "average rating is 4,5", because every '.' is replaced as well, including decimal
        // points.
        cPExtractor.After_LoadArticleList = () =>
            {
                lblProcessInfo.Text =
                "Hello " + cPExtractor.memberName + ", you have " +
                    cPExtractor.articleCount + " article(s) and your " +
                    cPExtractor.avgArRating.ToLower()
                    .Replace(":", " is").Replace(".", ",") + ".";

                // With zero articles the combo stays hidden, but btnEdit is still enabled;
                // btnEdit_Click guards this with its SelectedIndex check.
                if(cPExtractor.articleCount > 0)
                    cbArticles.Visible = true;

                cbArticles.Items.Clear();
                // Items are added in list order, so a combo index is also an index into
                // cPExtractor.articles.
                for(int i = 0; i < cPExtractor.articleCount; i++)
                    cbArticles.Items.Add(cPExtractor.articles[i].name);

                btnEdit.Enabled = true;
            };

        var args = Environment.GetCommandLineArgs();
        // The first argument is the program path, so args[1] is a file passed on the command line,
        // for example when a .cpa file is opened from Explorer. An invalid file ends the process
        // with exit code -1.
        if(args.Length > 1)
        {
            fileBeingEdited = args[1];
            if(!loadIfValid(fileBeingEdited))
                Environment.Exit(-1);
        }

    }

    bool loadIfValid(string file)
    {
        try
        {
            byte[] b = new Byte[fileHeader.Length];
            FileStream f = File.OpenRead(file);
            // Skips the 3-byte BOM that File.WriteAllText puts in front of text written with
            // Encoding.UTF8. The header must therefore start at byte 3.
            f.Seek(3, SeekOrigin.Begin);
            f.Read(b, 0, fileHeader.Length);
            f.Dispose();
            if(Encoding.UTF8.GetString(b).Equals(fileHeader))
            {
                htmlData = File.ReadAllText(fileBeingEdited, Encoding.UTF8);
                // File.ReadAllText drops the BOM itself, so only the 40 header characters are
                // removed here.
                htmlData = htmlData.Remove(0, fileHeader.Length);
                wbForCKEditor.Navigate(CKEditorPath);
                return true;
            }
        }
        catch { /* invalid file */ }

        MessageBox.Show(this,
           "Unable to edit the file. It may not be a valid CodeProject article file.",
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
    }

    void cbArticles_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblProcessInfo.Text = cPExtractor.articles[cbArticles.SelectedIndex].info;
    }

    /// <summary>
    /// The button's text doubles as the sign-in state: "Login" means signed out. The button stays
    /// disabled until the matching callback enables it again, which blocks a second click while a
    /// request is running.
    /// </summary>
    void btnLoginLogout_Click(object sender, EventArgs e)
    {
        btnLoginLogout.Enabled = false;
        if(btnLoginLogout.Text == "Login")
        {
            /* Login or Connect */
            lblProcessInfo.Text = "Connecting...";

            // Callbacks are set before login is called so they are in place when the extractor
            // reports back. A navigatedFor of Nothing after the login page loads is treated as a
            // failed connection.
            cPExtractor.After_LoadLoginPage = () =>
                {
                    if(cPExtractor.navigatedFor == CPExtractor.NavigatedFor.Nothing)
                    {
                        lblProcessInfo.Text = "Error: Connection failed!";
                        btnEdit.Enabled = false;
                        btnLoginLogout.Enabled = true;
                    }
                    else 
                        lblProcessInfo.Text = "Connected, logging in...";
                };

            // On success the button switches to Logout. The article list then arrives through
            // After_LoadArticleList, set up in frmMain_Load.
            cPExtractor.After_Login = () =>
                {
                    if(cPExtractor.isLoggedIn)
                    {
                        btnLoginLogout.Image = Resources.logout_icon;
                        btnLoginLogout.Text = "Logout";
                        lblProcessInfo.Text = "Logged in as " +
                            cPExtractor.memberFullName +
                            ". Please wait while articles are being listed...";
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                        lblProcessInfo.Text =  "Login failed!";
                    }

                    btnLoginLogout.Enabled = true;
                };

            cPExtractor.login(txtEmail.Text, txtPwd.Text);
        }
        else
        {
            /* Logout */
            btnEdit.Enabled = false;
            lblProcessInfo.Text = "Please wait...";

            // If the extractor still reports being signed in after the logout page, the button
            // keeps its Logout state so the user can try again.
            cPExtractor.After_LoadLogoutPage = () =>
                {
                    if(cPExtractor.isLoggedIn)
                        lblProcessInfo.Text = "Error!";
                    else
                    {
                        btnLoginLogout.Image = Resources.login_icon;
                        btnLoginLogout.Text = "Login";
                        lblProcessInfo.Text = "Logged out.";
                        cbArticles.Visible = false;
                    }

                    btnLoginLogout.Enabled = true;
                };

            cPExtractor.logout();
        }
    }

    void btnEdit_Click(object sender, EventArgs e)
    {
        if(cbArticles.SelectedIndex < 0)
            MessageBox.Show(this, "Please select an article to edit.",
                "Select An Article", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        else
        {
            lblProcessInfo.Text = "Waiting...";
            string path = "";

            try
            {
                // askForAPath returns the folder with a trailing backslash, or false on cancel.
                // Exceptions from the dialog or the settings save are caught below.
                if(askForAPath(ref path))
                {
                    lblProcessInfo.Text = "Please wait while selected article and related images are being loaded...";
                    // The article name, with '_' for each character not allowed in a file name,
                    // becomes the file name. path already ends with a backslash.
                    fileBeingEdited = path + string.Join("_", cPExtractor.articles[cbArticles.SelectedIndex].name
                        .Split(Path.GetInvalidFileNameChars())) + ".cpa";
                }
                else
                    return;
            }
            catch(Exception ex)
            {
                lblProcessInfo.Text = "Error: Unable to create required files!";
                MessageBox.Show(this, "Unable to create required files: " + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Runs when the download completes. The article is written to disk with the header
            // before the editor loads, so the file exists for the first save.
            cPExtractor.After_LoadAnArticle = () =>
                {
                    htmlData = cPExtractor.lastLoadedArticleContent;

                    File.WriteAllText(fileBeingEdited,
                        fileHeader + htmlData, Encoding.UTF8);

                    wbForCKEditor.Navigate(CKEditorPath);
                };

            // The chosen folder is passed along with the index, so the article's related files are
            // placed in the folder the .cpa file goes to.
            cPExtractor.loadArticle(cbArticles.SelectedIndex, path);
        }
    }

    /// <summary>
    /// Starts in the last folder used, if it still exists, and remembers the new choice in user
    /// settings. On OK the path ends with a backslash so a file name can be appended directly, for
    /// example "C:\Docs" + "\" + "Art.cpa".
    /// </summary>
    bool askForAPath(ref string path)
    {
        lblProcessInfo.Text = "Waiting...";

        FolderBrowserDialog fb = new FolderBrowserDialog();

        if(Directory.Exists(Settings.Default.LastSelectedPath))
            fb.SelectedPath = Settings.Default.LastSelectedPath;

        fb.Description = "Select a directory to save required files:";

        if(fb.ShowDialog() != DialogResult.OK)
        {
            lblProcessInfo.Text = "Cancelled.";
            return false;
        }

        Settings.Default.LastSelectedPath = fb.SelectedPath;
        Settings.Default.Save();

        path = fb.SelectedPath + @"\";

        return true;
    }

    /// <summary>
    /// Shows frmInput repeatedly until the name passes Path.GetFullPath. An empty name makes it
    /// throw, so the user gets a message and the dialog opens again. Cancel returns false at any
    /// point.
    /// </summary>
    bool askForAName(ref string fileName)
    {
        do
        {
            frmInput frm = new frmInput();
            if(frm.ShowDialog() != DialogResult.OK)
            {
                frm.Dispose();
                lblProcessInfo.Text = "Cancelled.";
                return false;
            }

            fileName = frm.txtName.Text;
            frm.Dispose();

            try
            { Path.GetFullPath(fileName); }
            catch
            {
                fileName = "";
                MessageBox.Show(this, "Invalid file name!.",
                    "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        while(fileName.Length < 1);

        return true;
    }

    void showTheEditor()
    {
        basePath = Uri.EscapeUriString("file:///" +
            Path.GetDirectoryName(fileBeingEdited).Replace(@"\", "/") + "/");

        // Editor.htm must contain a base element, an element with id EditorArea and a script
        // function named prepare. Otherwise these calls throw.
        wbForCKEditor.Document.GetElementsByTagName("base")[0].SetAttribute("href", basePath);

        wbForCKEditor.Document.GetElementById("EditorArea").InnerHtml = htmlData;

        wbForCKEditor.Document.InvokeScript("prepare");
        // pbMain fills the same area as the browser and sits in front of it, so hiding it uncovers
        // the editor.
        pbMain.Visible = false;
        lblProcessInfo.Text = "Ready.";
    }

    void wbForCKEditor_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // Also fires for about:blank after the editor is closed. That page has no EditorArea, so
        // nothing is loaded into it.
        if(wbForCKEditor.Document.GetElementById("EditorArea") == null)
            return;

        wbForCKEditor.Document.GetElementById("EditorArea").InnerHtml = htmlData;
        showTheEditor();
    }

    void btnNew_Click(object sender, EventArgs e)
    {
        try
        {
            string path = "";
            if(askForAPath(ref path))
            {
                lblProcessInfo.Text = "Loading...";

                string name = "";

                if(askForAName(ref name))
                {
                    fileBeingEdited = path + name + ".cpa";
                    // A new article starts as a copy of the template, saved with the header right
                    // away so later saves and Browse accept the file.
                    htmlData = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) +
                        @"\RequiredFiles\codeproject_template.htm", Encoding.UTF8);

                    File.WriteAllText(fileBeingEdited,
                        fileHeader + htmlData, Encoding.UTF8);

                    wbForCKEditor.Navigate(CKEditorPath);
                }
            }
        }
        catch(Exception ex)
        {
            lblProcessInfo.Text = "Error: Unable to create required files.";
            MessageBox.Show(this, "Unable to create required files: " + ex.Message,
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    void btnBrowse_Click(object sender, EventArgs e)
    {
        lblProcessInfo.Text = "Waiting...";

        OpenFileDialog of = new OpenFileDialog();

        if(Directory.Exists(Settings.Default.LastSelectedPath))
            of.InitialDirectory = Settings.Default.LastSelectedPath;

        of.Title = "Select An Article To Edit";
        of.Filter = "CodeProject articles (*.cpa)|*.cpa";
        of.FilterIndex = 0;
        of.Multiselect = false;

        if(of.ShowDialog() != DialogResult.OK)
        {
            lblProcessInfo.Text = "Cancelled.";
            return;
        }

        lblProcessInfo.Text = "Loading...";

        fileBeingEdited = of.FileName;

        // Stores the file's folder so the next Browse or folder dialog starts there.
        Settings.Default.LastSelectedPath = Path.GetDirectoryName(Path.GetFullPath(fileBeingEdited));
        Settings.Default.Save();

        // loadIfValid has already shown its own error box; the status line just reflects it.
        if(!loadIfValid(fileBeingEdited))
            lblProcessInfo.Text = "Invalid CodeProject article file!";
    }

    /// <summary>
    /// The Enter and Leave handlers swap the "Email" and six-space placeholder texts set in the
    /// designer with empty text, so the boxes look labelled when empty.
    /// </summary>
    void txtEmail_Enter(object sender, EventArgs e)
    {
        if(txtEmail.Text == "Email")
            txtEmail.Text = "";
    }

    void txtPwd_Enter(object sender, EventArgs e)
    {
        if(txtPwd.Text == "      ")
            txtPwd.Text = "";
    }

    void txtEmail_Leave(object sender, EventArgs e)
    {
        if(txtEmail.Text == "")
            txtEmail.Text = "Email";
    }

    void txtPwd_Leave(object sender, EventArgs e)
    {
        if(txtPwd.Text == "")
            txtPwd.Text = "      ";
    }

    void llAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MessageBox.Show(this,
            "Jane Doe\r\nSeptember 2012\r\nauthor [at] mail.example\r\nwww.author.example",
            "About CodeProject Article Editor",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    void llExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Environment.Exit(0);
    }

    void mnSave_Click(object sender, EventArgs e)
    {
        // The page script returns the current editor HTML. Removing basePath turns absolute file
        // URLs back into relative paths before the file is rewritten with the header.
        string data = ((string)wbForCKEditor.Document.InvokeScript("getHTMLData")).Replace(basePath, "");
        File.WriteAllText(fileBeingEdited, fileHeader + data, Encoding.UTF8);
        lblProcessInfo.Text = "Changes were saved at " + DateTime.Now.ToLongTimeString();
    }

    void mnClose_Click(object sender, EventArgs e)
    {
        if(MessageBox.Show(this, "Do you want to close the editor?",
            "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // about:blank clears the editor. Showing pbMain again also turns off Ctrl+S, which
            // checks its visibility.
            wbForCKEditor.Navigate("about:blank");
            pbMain.Visible = true;
            lblProcessInfo.Text = "Editor was closed.";
        }
    }

    void mnCopySrc_Click(object sender, EventArgs e)
    {
        try
        {
            // Uses the same relative-path cleanup as saving. Errors, such as a busy clipboard or
            // no loaded document, only change the status text.
            Clipboard.SetText(((string)wbForCKEditor.Document.InvokeScript("getHTMLData")).Replace(basePath, ""));
            lblProcessInfo.Text = "The source code is on your clipboard now.";
        }
        catch
        { lblProcessInfo.Text = "Error!"; }
    }

    void wbForCKEditor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Flags F5 as an input key for the browser control.
        if(e.KeyCode == Keys.F5)
            e.IsInputKey = true;
        else if(e.Control && e.KeyCode == Keys.S && !pbMain.Visible)
        {
            mnSave.PerformClick();
            e.IsInputKey = true;
        }
    }
}
}

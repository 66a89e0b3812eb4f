namespace CodeProjectArticleEditor
{
public partial class frmMain
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
        this.pnlLogin = new System.Windows.Forms.Panel();
        this.llExit = new System.Windows.Forms.LinkLabel();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.btnBrowse = new System.Windows.Forms.Button();
        this.btnNew = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.cbArticles = new System.Windows.Forms.ComboBox();
        this.btnEdit = new System.Windows.Forms.Button();
        this.txtPwd = new System.Windows.Forms.TextBox();
        this.btnLoginLogout = new System.Windows.Forms.Button();
        this.txtEmail = new System.Windows.Forms.TextBox();
        this.llAbout = new System.Windows.Forms.LinkLabel();
        this.wbForCKEditor = new System.Windows.Forms.WebBrowser();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mnSave = new System.Windows.Forms.ToolStripMenuItem();
        this.mnCopySrc = new System.Windows.Forms.ToolStripMenuItem();
        this.mnClose = new System.Windows.Forms.ToolStripMenuItem();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.lblProcessInfo = new System.Windows.Forms.ToolStripStatusLabel();
        this.pbMain = new System.Windows.Forms.PictureBox();
        this.pnlLogin.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.contextMenuStrip1.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlLogin
        // 
        this.pnlLogin.Controls.Add(this.llExit);
        this.pnlLogin.Controls.Add(this.groupBox2);
        this.pnlLogin.Controls.Add(this.groupBox1);
        this.pnlLogin.Controls.Add(this.llAbout);
        this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlLogin.Location = new System.Drawing.Point(0, 0);
        this.pnlLogin.Name = "pnlLogin";
        this.pnlLogin.Size = new System.Drawing.Size(762, 63);
        this.pnlLogin.TabIndex = 3;
        // 
        // llExit
        // 
        this.llExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.llExit.AutoSize = true;
        this.llExit.Location = new System.Drawing.Point(726, 33);
        this.llExit.Name = "llExit";
        this.llExit.Size = new System.Drawing.Size(24, 13);
        this.llExit.TabIndex = 14;
        this.llExit.TabStop = true;
        this.llExit.Text = "Exit";
        this.llExit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExit_LinkClicked);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.btnBrowse);
        this.groupBox2.Controls.Add(this.btnNew);
        this.groupBox2.Location = new System.Drawing.Point(432, 5);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(198, 50);
        this.groupBox2.TabIndex = 13;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Offline ";
        // 
        // btnBrowse
        // 
        this.btnBrowse.Image = global::CodeProjectArticleEditor.Properties.Resources.browse_icon;
        this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnBrowse.Location = new System.Drawing.Point(105, 16);
        this.btnBrowse.Name = "btnBrowse";
        this.btnBrowse.Size = new System.Drawing.Size(84, 25);
        this.btnBrowse.TabIndex = 10;
        this.btnBrowse.Text = "Browse...";
        this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnBrowse.UseVisualStyleBackColor = true;
        this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
        // 
        // btnNew
        // 
        this.btnNew.Image = global::CodeProjectArticleEditor.Properties.Resources.create_icon;
        this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnNew.Location = new System.Drawing.Point(9, 16);
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new System.Drawing.Size(90, 25);
        this.btnNew.TabIndex = 4;
        this.btnNew.Text = "CreateNew";
        this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnNew.UseVisualStyleBackColor = true;
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.cbArticles);
        this.groupBox1.Controls.Add(this.btnEdit);
        this.groupBox1.Controls.Add(this.txtPwd);
        this.groupBox1.Controls.Add(this.btnLoginLogout);
        this.groupBox1.Controls.Add(this.txtEmail);
        this.groupBox1.Location = new System.Drawing.Point(10, 5);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(416, 50);
        this.groupBox1.TabIndex = 12;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Edit your published articles ";
        // 
        // cbArticles
        // 
        this.cbArticles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbArticles.FormattingEnabled = true;
        this.cbArticles.Location = new System.Drawing.Point(10, 19);
        this.cbArticles.Name = "cbArticles";
        this.cbArticles.Size = new System.Drawing.Size(206, 21);
        this.cbArticles.TabIndex = 3;
        this.cbArticles.Visible = false;
        this.cbArticles.SelectedIndexChanged += new System.EventHandler(this.cbArticles_SelectedIndexChanged);
        // 
        // btnEdit
        // 
        this.btnEdit.Enabled = false;
        this.btnEdit.Image = global::CodeProjectArticleEditor.Properties.Resources.download_icon;
        this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnEdit.Location = new System.Drawing.Point(293, 16);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Size = new System.Drawing.Size(113, 25);
        this.btnEdit.TabIndex = 0;
        this.btnEdit.Text = "Download && Edit";
        this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnEdit.UseVisualStyleBackColor = true;
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        // 
        // txtPwd
        // 
        this.txtPwd.Location = new System.Drawing.Point(116, 20);
        this.txtPwd.Name = "txtPwd";
        this.txtPwd.PasswordChar = '•';
        this.txtPwd.Size = new System.Drawing.Size(100, 20);
        this.txtPwd.TabIndex = 1;
        this.txtPwd.Text = "      ";
        this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
        this.txtPwd.Leave += new System.EventHandler(this.txtPwd_Leave);
        // 
        // btnLoginLogout
        // 
        this.btnLoginLogout.Image = global::CodeProjectArticleEditor.Properties.Resources.login_icon;
        this.btnLoginLogout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btnLoginLogout.Location = new System.Drawing.Point(222, 16);
        this.btnLoginLogout.Name = "btnLoginLogout";
        this.btnLoginLogout.Size = new System.Drawing.Size(65, 25);
        this.btnLoginLogout.TabIndex = 2;
        this.btnLoginLogout.Text = "Login";
        this.btnLoginLogout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnLoginLogout.UseVisualStyleBackColor = true;
        this.btnLoginLogout.Click += new System.EventHandler(this.btnLoginLogout_Click);
        // 
        // txtEmail
        // 
        this.txtEmail.Location = new System.Drawing.Point(10, 20);
        this.txtEmail.Name = "txtEmail";
        this.txtEmail.Size = new System.Drawing.Size(100, 20);
        this.txtEmail.TabIndex = 0;
        this.txtEmail.Text = "Email";
        this.txtEmail.Enter += new System.EventHandler(this.txtEmail_Enter);
        this.txtEmail.Leave += new System.EventHandler(this.txtEmail_Leave);
        // 
        // llAbout
        // 
        this.llAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.llAbout.AutoSize = true;
        this.llAbout.Location = new System.Drawing.Point(715, 17);
        this.llAbout.Name = "llAbout";
        this.llAbout.Size = new System.Drawing.Size(35, 13);
        this.llAbout.TabIndex = 9;
        this.llAbout.TabStop = true;
        this.llAbout.Text = "About";
        this.llAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAbout_LinkClicked);
        // 
        // wbForCKEditor
        // 
        this.wbForCKEditor.AllowWebBrowserDrop = false;
        this.wbForCKEditor.ContextMenuStrip = this.contextMenuStrip1;
        this.wbForCKEditor.Dock = System.Windows.Forms.DockStyle.Fill;
        this.wbForCKEditor.IsWebBrowserContextMenuEnabled = false;
        this.wbForCKEditor.Location = new System.Drawing.Point(0, 63);
        this.wbForCKEditor.MinimumSize = new System.Drawing.Size(20, 20);
        this.wbForCKEditor.Name = "wbForCKEditor";
        this.wbForCKEditor.ScriptErrorsSuppressed = true;
        this.wbForCKEditor.ScrollBarsEnabled = false;
        this.wbForCKEditor.Size = new System.Drawing.Size(762, 342);
        this.wbForCKEditor.TabIndex = 7;
        this.wbForCKEditor.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbForCKEditor_DocumentCompleted);
        this.wbForCKEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.wbForCKEditor_PreviewKeyDown);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSave,
            this.mnCopySrc,
            this.mnClose});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.ShowImageMargin = false;
        this.contextMenuStrip1.Size = new System.Drawing.Size(203, 70);
        // 
        // mnSave
        // 
        this.mnSave.Name = "mnSave";
        this.mnSave.Size = new System.Drawing.Size(202, 22);
        this.mnSave.Text = "Save changes   [CTRL+S]";
        this.mnSave.Click += new System.EventHandler(this.mnSave_Click);
        // 
        // mnCopySrc
        // 
        this.mnCopySrc.Name = "mnCopySrc";
        this.mnCopySrc.Size = new System.Drawing.Size(202, 22);
        this.mnCopySrc.Text = "Copy source to the clipboard";
        this.mnCopySrc.Click += new System.EventHandler(this.mnCopySrc_Click);
        // 
        // mnClose
        // 
        this.mnClose.Name = "mnClose";
        this.mnClose.Size = new System.Drawing.Size(202, 22);
        this.mnClose.Text = "Close the editor";
        this.mnClose.Click += new System.EventHandler(this.mnClose_Click);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblProcessInfo});
        this.statusStrip1.Location = new System.Drawing.Point(0, 405);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(762, 22);
        this.statusStrip1.TabIndex = 8;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // lblProcessInfo
        // 
        this.lblProcessInfo.AutoSize = false;
        this.lblProcessInfo.Name = "lblProcessInfo";
        this.lblProcessInfo.Size = new System.Drawing.Size(747, 17);
        this.lblProcessInfo.Spring = true;
        this.lblProcessInfo.Text = "Ready.";
        this.lblProcessInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pbMain
        // 
        this.pbMain.BackColor = System.Drawing.Color.Black;
        this.pbMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pbMain.Image = global::CodeProjectArticleEditor.Properties.Resources.main;
        this.pbMain.Location = new System.Drawing.Point(0, 63);
        this.pbMain.Name = "pbMain";
        this.pbMain.Size = new System.Drawing.Size(762, 342);
        this.pbMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.pbMain.TabIndex = 9;
        this.pbMain.TabStop = false;
        // 
        // frmMain
        // 
        this.AcceptButton = this.btnLoginLogout;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(762, 427);
        this.Controls.Add(this.pbMain);
        this.Controls.Add(this.wbForCKEditor);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.pnlLogin);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(704, 400);
        this.Name = "frmMain";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "CodeProject Article Editor [VersionInfo] - Jane Doe";
        this.Load += new System.EventHandler(this.frmMain_Load);
        this.pnlLogin.ResumeLayout(false);
        this.pnlLogin.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.contextMenuStrip1.ResumeLayout(false);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnLoginLogout;
    private System.Windows.Forms.Panel pnlLogin;
    private System.Windows.Forms.TextBox txtPwd;
    private System.Windows.Forms.TextBox txtEmail;
    private System.Windows.Forms.ComboBox cbArticles;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnNew;
    private System.Windows.Forms.WebBrowser wbForCKEditor;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.LinkLabel llAbout;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.ToolStripStatusLabel lblProcessInfo;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.LinkLabel llExit;
    private System.Windows.Forms.PictureBox pbMain;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem mnSave;
    private System.Windows.Forms.ToolStripMenuItem mnClose;
    private System.Windows.Forms.ToolStripMenuItem mnCopySrc;
}
}

using System;
using System.Windows.Forms;

namespace CodeProjectArticleEditor
{
/// <summary>
/// Asks for the name of a new article file. frmMain reads txtName after OK.
/// </summary>
public partial class frmInput : Form
{
    public frmInput()
    {
        InitializeComponent();
    }
}
}

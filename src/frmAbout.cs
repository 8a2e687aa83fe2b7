/*
 * About dialog: on load it shows the running assembly's version, the OK button closes it, and the
 * link label opens a web page through the shell.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace F_RunMate_II
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.brilevan.com");
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // Version.ToString writes every defined part, e.g. 1.0.0.0.
            this.lblVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}

/*
 * Shows a fixed about dialog with the program title, model code and version, all read from static
 * values on FormMain. InitializeComponent sets no label texts, so the constructor fills them in
 * for the current language.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    //关于：软件名称、机型代码和版本
    public class FormAbout : Form
    {
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Model;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Button btn_OK;

        public FormAbout()
        {
            InitializeComponent();
            // Any language value other than "English" gives the Chinese prefixes and the assembly
            // title.
            if (FormMain.GetLang() == "English")
            {
                label_Title.Text = FormMain.g_sFormtexten;
                label_Model.Text = "Model: " + FormMain.g_sModelCode;
                label_Version.Text = "Version: " + FormMain.g_sVersion;
                Text = "About";
            }
            else
            {
                label_Title.Text = FormMain.g_sAssemblyTitle;
                label_Model.Text = "机型: " + FormMain.g_sModelCode;
                label_Version.Text = "版本: " + FormMain.g_sVersion;
            }
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Model = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.label_Title.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(20, 20);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(260, 30);

            this.label_Model.Location = new System.Drawing.Point(20, 60);
            this.label_Model.Name = "label_Model";
            this.label_Model.Size = new System.Drawing.Size(260, 20);

            this.label_Version.Location = new System.Drawing.Point(20, 85);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(260, 20);

            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(100, 120);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(90, 27);
            this.btn_OK.Text = "OK";

            this.AcceptButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(300, 165);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.label_Model);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

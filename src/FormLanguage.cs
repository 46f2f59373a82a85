/*
 * Offers two radio buttons preset from the current language. The constructor also translates the
 * buttons and the title when English is active. Only the OK handler changes the language, so
 * Cancel or closing the window keeps the current setting.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    //语言选择：中文或英文，确定后交给 FormMain.SetLang
    public class FormLanguage : Form
    {
        private System.Windows.Forms.RadioButton rB_Chinese;
        private System.Windows.Forms.RadioButton rB_English;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        public FormLanguage()
        {
            InitializeComponent();
            if (FormMain.GetLang() == "English")
            {
                rB_English.Checked = true;
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Cancel";
                Text = "Language";
            }
            else
            {
                rB_Chinese.Checked = true;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Unless English is checked, FormMain.SetLang receives "Chinese".
            FormMain.SetLang(rB_English.Checked ? "English" : "Chinese");
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.rB_Chinese = new System.Windows.Forms.RadioButton();
            this.rB_English = new System.Windows.Forms.RadioButton();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.rB_Chinese.Location = new System.Drawing.Point(40, 20);
            this.rB_Chinese.Name = "rB_Chinese";
            this.rB_Chinese.Size = new System.Drawing.Size(90, 24);
            this.rB_Chinese.Text = "中文";

            this.rB_English.Location = new System.Drawing.Point(150, 20);
            this.rB_English.Name = "rB_English";
            this.rB_English.Size = new System.Drawing.Size(90, 24);
            this.rB_English.Text = "English";

            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(70, 65);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(90, 27);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);

            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(170, 65);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(90, 27);
            this.btn_Cancel.Text = "取消";

            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(284, 110);
            this.Controls.Add(this.rB_Chinese);
            this.Controls.Add(this.rB_English);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormLanguage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "语言";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows the serial number, software version, frequency band, hop setting and embedded text of the
 * application's radio info object. Every input starts disabled and the OK and Cancel buttons start
 * hidden, so a caller must enable these public controls to allow edits. OK writes the edited
 * values back into the same object the application holds. The software version is shown but never
 * written back.
 */
using System;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //对讲机信息：序列号、软件版本、频段、跳频和插入信息，平时只读；
    //主界面 Ctrl+E 打开可修改的窗口，确定后写回对讲机信息
    public class FormRadioInformation : Form
    {
        public string portName = null;
        private DataRadioInfo dataRadioInfo;

        private System.Windows.Forms.Label label_SerialNumber;
        private System.Windows.Forms.Label label_SoftwareVersion;
        private System.Windows.Forms.Label label_FrequencyBand;
        private System.Windows.Forms.Label label_JmpFreq;
        private System.Windows.Forms.Label label_Embeddedinformation;
        public System.Windows.Forms.TextBox tB_SerialNumber;
        private System.Windows.Forms.TextBox tB_SoftwareVersion;
        public System.Windows.Forms.ComboBox cbB_FrequencyBand;
        public System.Windows.Forms.ComboBox cbB_JmpFreq;
        public System.Windows.Forms.TextBox tB_Embeddedinformation;
        public System.Windows.Forms.Button btn_OK;
        public System.Windows.Forms.Button btn_Cancel;

        public FormRadioInformation(DataApplication data)
        {
            InitializeComponent();
            dataRadioInfo = data.dataRadioInfo;
            tB_SerialNumber.Text = dataRadioInfo.SerialNumber;
            tB_SoftwareVersion.Text = dataRadioInfo.SoftwareVersion;
            // SelectedIndex must lie between -1 and 3 for the four items. -1 shows no selection,
            // and any other value throws while the form is being built.
            cbB_FrequencyBand.SelectedIndex = dataRadioInfo.FrequencyBand;
            cbB_JmpFreq.SelectedIndex = dataRadioInfo.JmpFreq;
            tB_Embeddedinformation.Text = dataRadioInfo.Embeddedinformation;
            if (FormMain.GetLang() == "English")
            {
                label_SerialNumber.Text = "Serial Number";
                label_SoftwareVersion.Text = "Software Version";
                label_FrequencyBand.Text = "Frequency Band";
                label_JmpFreq.Text = "Jump Frequency";
                label_Embeddedinformation.Text = "Embedded Information";
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Cancel";
                Text = "Radio Information";
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // This runs before the OK button's DialogResult closes the form, so the caller sees
            // the updated object. Cancel leaves the object as it was.
            dataRadioInfo.SerialNumber = tB_SerialNumber.Text;
            // An empty selection stores -1.
            dataRadioInfo.FrequencyBand = cbB_FrequencyBand.SelectedIndex;
            dataRadioInfo.JmpFreq = cbB_JmpFreq.SelectedIndex;
            dataRadioInfo.Embeddedinformation = tB_Embeddedinformation.Text;
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_SerialNumber = new System.Windows.Forms.Label();
            this.label_SoftwareVersion = new System.Windows.Forms.Label();
            this.label_FrequencyBand = new System.Windows.Forms.Label();
            this.label_JmpFreq = new System.Windows.Forms.Label();
            this.label_Embeddedinformation = new System.Windows.Forms.Label();
            this.tB_SerialNumber = new System.Windows.Forms.TextBox();
            this.tB_SoftwareVersion = new System.Windows.Forms.TextBox();
            this.cbB_FrequencyBand = new System.Windows.Forms.ComboBox();
            this.cbB_JmpFreq = new System.Windows.Forms.ComboBox();
            this.tB_Embeddedinformation = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.label_SerialNumber.Location = new System.Drawing.Point(30, 30);
            this.label_SerialNumber.Size = new System.Drawing.Size(140, 20);
            this.label_SerialNumber.Name = "label_SerialNumber";
            this.label_SerialNumber.Text = "序列号";

            this.label_SoftwareVersion.Location = new System.Drawing.Point(30, 70);
            this.label_SoftwareVersion.Size = new System.Drawing.Size(140, 20);
            this.label_SoftwareVersion.Name = "label_SoftwareVersion";
            this.label_SoftwareVersion.Text = "软件版本";

            this.label_FrequencyBand.Location = new System.Drawing.Point(30, 110);
            this.label_FrequencyBand.Size = new System.Drawing.Size(140, 20);
            this.label_FrequencyBand.Name = "label_FrequencyBand";
            this.label_FrequencyBand.Text = "频段";

            this.label_JmpFreq.Location = new System.Drawing.Point(30, 150);
            this.label_JmpFreq.Size = new System.Drawing.Size(140, 20);
            this.label_JmpFreq.Name = "label_JmpFreq";
            this.label_JmpFreq.Text = "跳频";

            this.label_Embeddedinformation.Location = new System.Drawing.Point(30, 190);
            this.label_Embeddedinformation.Size = new System.Drawing.Size(140, 20);
            this.label_Embeddedinformation.Name = "label_Embeddedinformation";
            this.label_Embeddedinformation.Text = "插入信息";

            this.tB_SerialNumber.Enabled = false;
            this.tB_SerialNumber.Location = new System.Drawing.Point(180, 27);
            this.tB_SerialNumber.Size = new System.Drawing.Size(200, 21);
            this.tB_SerialNumber.Name = "tB_SerialNumber";

            this.tB_SoftwareVersion.Enabled = false;
            this.tB_SoftwareVersion.Location = new System.Drawing.Point(180, 67);
            this.tB_SoftwareVersion.Size = new System.Drawing.Size(200, 21);
            this.tB_SoftwareVersion.Name = "tB_SoftwareVersion";

            this.cbB_FrequencyBand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbB_FrequencyBand.Enabled = false;
            this.cbB_FrequencyBand.Items.AddRange(new object[] {
                "UHF:400-520MHz",
                "UHF:136-174MHz",
                "UHF:200-260MHz",
                "UHF:400-470MHz"});
            this.cbB_FrequencyBand.Location = new System.Drawing.Point(180, 107);
            this.cbB_FrequencyBand.Size = new System.Drawing.Size(200, 21);
            this.cbB_FrequencyBand.Name = "cbB_FrequencyBand";

            this.cbB_JmpFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbB_JmpFreq.Enabled = false;
            this.cbB_JmpFreq.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbB_JmpFreq.Location = new System.Drawing.Point(180, 147);
            this.cbB_JmpFreq.Size = new System.Drawing.Size(200, 21);
            this.cbB_JmpFreq.Name = "cbB_JmpFreq";

            this.tB_Embeddedinformation.Enabled = false;
            this.tB_Embeddedinformation.Location = new System.Drawing.Point(180, 187);
            this.tB_Embeddedinformation.Size = new System.Drawing.Size(200, 21);
            this.tB_Embeddedinformation.Name = "tB_Embeddedinformation";

            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(180, 235);
            this.btn_OK.Size = new System.Drawing.Size(90, 27);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = "确定";
            this.btn_OK.Visible = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);

            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(290, 235);
            this.btn_Cancel.Size = new System.Drawing.Size(90, 27);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Visible = false;

            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(420, 290);
            this.Controls.Add(this.label_SerialNumber);
            this.Controls.Add(this.label_SoftwareVersion);
            this.Controls.Add(this.label_FrequencyBand);
            this.Controls.Add(this.label_JmpFreq);
            this.Controls.Add(this.label_Embeddedinformation);
            this.Controls.Add(this.tB_SerialNumber);
            this.Controls.Add(this.tB_SoftwareVersion);
            this.Controls.Add(this.cbB_FrequencyBand);
            this.Controls.Add(this.cbB_JmpFreq);
            this.Controls.Add(this.tB_Embeddedinformation);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Name = "FormRadioInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "对讲机信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Lets the user pick one of the serial ports the system reports, with the port passed in
 * preselected. The caller reads portName after the dialog closes. It keeps the passed value unless
 * OK was clicked.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace CPS_NoneDisplay
{
    //通讯端口：列出系统的串口，选中当前端口，确定后交回所选端口
    public class FormCom : Form
    {
        public string portName = null;

        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.ComboBox cbB_Port;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        public FormCom(string portName)
        {
            InitializeComponent();
            this.portName = portName;
            cbB_Port.Items.AddRange(SerialPort.GetPortNames());
            // If the passed port is not currently present, nothing is selected.
            cbB_Port.SelectedItem = portName;
            if (FormMain.GetLang() == "English")
            {
                label_Port.Text = "Port";
                btn_OK.Text = "OK";
                btn_Cancel.Text = "Cancel";
                Text = "Communication Port";
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // This runs before the OK button's DialogResult closes the dialog. With nothing
            // selected, the combo's Text is empty.
            portName = cbB_Port.Text;
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_Port = new System.Windows.Forms.Label();
            this.cbB_Port = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.label_Port.Location = new System.Drawing.Point(20, 23);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(60, 20);
            this.label_Port.Text = "端口";

            this.cbB_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbB_Port.Location = new System.Drawing.Point(90, 20);
            this.cbB_Port.Name = "cbB_Port";
            this.cbB_Port.Size = new System.Drawing.Size(170, 21);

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
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.cbB_Port);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通讯端口";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A property grid filling the window edits the passed system settings object in place.
 */
using System;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //基本信息：系统设置的每一项都可修改，修改直接写入数据对象
    public class FormSystemInfo : Form
    {
        /// <summary>
        /// Because this field is static, it holds the object of the most recently constructed form
        /// and stays null until one is built.
        /// </summary>
        public static DataSystemInfo systemInfoDat = null;     //写频握手时取操作密码

        private System.Windows.Forms.PropertyGrid pG_SystemInfo;

        public FormSystemInfo(DataSystemInfo data)
        {
            InitializeComponent();
            systemInfoDat = data;
            pG_SystemInfo.SelectedObject = data;
            if (FormMain.GetLang() == "English")
            {
                Text = "System Info";
            }
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pG_SystemInfo = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();

            this.pG_SystemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pG_SystemInfo.Name = "pG_SystemInfo";

            this.ClientSize = new System.Drawing.Size(420, 520);
            this.Controls.Add(this.pG_SystemInfo);
            this.Name = "FormSystemInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统信息";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

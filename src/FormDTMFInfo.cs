/*
 * A property grid filling the window edits the public properties of the passed DataDTMF object.
 * The window has no buttons and no language switch.
 */
using System;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //DTMF 设置：每一项都可修改，修改直接写入数据对象
    public class FormDTMFInfo : Form
    {
        private System.Windows.Forms.PropertyGrid pG_DTMF;

        public FormDTMFInfo(DataDTMF data)
        {
            InitializeComponent();
            pG_DTMF.SelectedObject = data;
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pG_DTMF = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();

            this.pG_DTMF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pG_DTMF.Name = "pG_DTMF";

            this.ClientSize = new System.Drawing.Size(420, 520);
            this.Controls.Add(this.pG_DTMF);
            this.Name = "FormDTMFInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DTMF";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

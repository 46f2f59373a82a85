/*
 * An empty window with a fixed client size and the application's assembly title; the constructor
 * only builds this layout.
 */
using System;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //电台主界面，FormMain_Load 建立它但不显示
    public class FormRadioMain : Form
    {
        public FormRadioMain(DataRadioInfo data)
        {
            InitializeComponent();
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "FormRadioMain";
            this.Text = FormMain.g_sAssemblyTitle;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

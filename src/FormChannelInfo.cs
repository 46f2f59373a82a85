/*
 * Shows the channel array in a grid that fills the window. Rows cannot be added or deleted, so the
 * grid keeps exactly one row per array element.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //信道参数：16 个信道，每行一个，表格里的修改直接写入各信道对象
    public class FormChannelInfo : Form
    {
        private System.Windows.Forms.DataGridView dGV_Channel;

        public FormChannelInfo(DataApplication data)
        {
            InitializeComponent();
            LoadData(data.dataChannelInfor);
        }

        //显示给定的信道数据（直接绑定数组时 Mono 的表格只读，故经 BindingList 绑定）
        public void LoadData(DataChannelInfo[] data)
        {
            // BindingList wraps the array without copying its elements, so cell edits change the
            // same channel objects the application data holds.
            dGV_Channel.DataSource = new BindingList<DataChannelInfo>(data);
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.dGV_Channel = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Channel)).BeginInit();
            this.SuspendLayout();

            this.dGV_Channel.AllowUserToAddRows = false;
            this.dGV_Channel.AllowUserToDeleteRows = false;
            this.dGV_Channel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGV_Channel.Name = "dGV_Channel";

            this.ClientSize = new System.Drawing.Size(960, 520);
            this.Controls.Add(this.dGV_Channel);
            this.Name = "FormChannelInfo";
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Channel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

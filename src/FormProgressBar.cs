/*
 * Runs one radio read or write on a background thread while a marquee bar animates, then reports
 * the outcome on the UI thread. The caller sets portName and Text before showing the form. Shown
 * picks the direction from Text. DoIt opens the port, runs WriFreq1.DoIt1 and closes the port.
 * Finish stores a read's result or shows a message. Setting DialogResult closes the modal window,
 * with OK only for a successful read. Afterwards portName holds the port actually used.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;

namespace CPS_NoneDisplay
{
    //读频/写频进度：窗口标题决定方向，在后台线程里通过串口执行 WriFreq1
    public class FormProgressBar : Form
    {
        public string portName = null;
        public DataApplication appData = null;

        //按 RESULT_STATE 的顺序：SUCCESS（写频）、FAIL、ILLEAGE_MODEL、ILLEGAL_DATA、ILLEAGE_HANDSHAKE、ILLEAGE_PWD、ILLEAGE_FREDBAND
        private static readonly string[] messagesCh = { "写频成功!", "通讯失败!", "机型不匹配!", "数据非法!", "握手失败，电台无应答!", "密码错误!", "频段不匹配!" };
        private static readonly string[] messagesEn = { "Write succeeded!", "Communication failed!", "The radio's model does not match!",
            "Illegal data!", "Handshake failed: the radio does not answer!", "Wrong password!", "The radio's frequency band does not match!" };

        private System.Windows.Forms.ProgressBar progressBar1;

        public FormProgressBar(DataApplication data)
        {
            InitializeComponent();
            appData = data;
        }

        private void FormProgressBar_Shown(object sender, EventArgs e)
        {
            // Only the exact titles "读频" or "Read" mean read. Any other title, including the empty
            // default, means write.
            WRIFREQ_DIR dir = (Text == "读频" || Text == "Read") ? WRIFREQ_DIR.DIR_READ : WRIFREQ_DIR.DIR_WRITE;
            Thread thread = new Thread(() => DoIt(dir));
            // A background thread does not keep the process alive if the application exits during
            // a transfer.
            thread.IsBackground = true;
            thread.Start();
        }

        //打开串口（SerialPort 缺省即 9600 8N1，同 WriFreq1.ConfigComPort），读写电台，关闭串口
        private void DoIt(WRIFREQ_DIR dir)
        {
            // Stays FAIL when opening the port or DoIt1 throws, because the catch swallows every
            // exception.
            RESULT_STATE result = RESULT_STATE.FAIL;
            MySerialPort sP = new MySerialPort();
            sP.PortName = portName;
            sP.DtrEnable = true;
            sP.RtsEnable = true;
            WriFreq1 wriFreq = new WriFreq1(sP, appData.dataRadioInfo, dir);
            try
            {
                sP.Open();
                result = wriFreq.DoIt1();
            }
            catch
            {
            }
            if (sP.IsOpen)
            {
                sP.Close();
            }
            // BeginInvoke passes the outcome to the UI thread, since Finish changes the form and
            // shows message boxes.
            BeginInvoke(new MethodInvoker(() => Finish(dir, result, wriFreq.bufForData, sP.PortName)));
        }

        private void Finish(WRIFREQ_DIR dir, RESULT_STATE result, DataRadioInfo radioInfo, string port)
        {
            portName = port;
            // A successful read replaces the whole radio info object with the buffer the transfer
            // filled. Every other case, including a successful write, shows a message and ends
            // with Cancel.
            if (dir == WRIFREQ_DIR.DIR_READ && result == RESULT_STATE.SUCCESS)
            {
                appData.dataRadioInfo = radioInfo;
                DialogResult = DialogResult.OK;
                return;
            }
            if (FormMain.GetLang() == "English")
            {
                // The cast relies on both tables having seven entries in RESULT_STATE order. For
                // example, ILLEAGE_PWD is 5 and selects "Wrong password!".
                MessageBox.Show(messagesEn[(int)result], "Tips");
            }
            else
            {
                MessageBox.Show(messagesCh[(int)result], "提示");
            }
            DialogResult = DialogResult.Cancel;
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();

            this.progressBar1.Location = new System.Drawing.Point(20, 20);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;

            this.ClientSize = new System.Drawing.Size(400, 63);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FormProgressBar_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

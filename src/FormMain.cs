/*
 * Main window of a radio programming tool. It reads language and serial-port settings from
 * Setting.ini and shows three embedded editor forms in tabs, all backed by one DataApplication
 * model. Menu and toolbar commands go to file load and save, device read and write dialogs, and
 * settings dialogs. FormMain_Load is the refresh point: opening a file, reading a radio, clearing
 * data, changing language and the Ctrl+E edit all call it again. Each call rebuilds the tab
 * contents from the current model and checks the port again. The static language field picks every
 * message and label text and is shared through GetLang and SetLang.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using System.IO.Ports;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using CPS_NoneDisplay.Properties;
using System.Runtime.InteropServices;
using CPS_NoneDisplay;

namespace CPS_NoneDisplay
{
    public class FormMain : Form
    {
        #region 字段

        /// <summary>
        /// Title strings used for the window caption and the radio name in each language. The
        /// Chinese caption also forms the executable name the constructor looks up in the registry.
        /// </summary>
        public const string g_sAssemblyTitle = "WELRILOR";
        public const string g_sModelCode = "KL-V1";
        public static string g_sFormtextch = g_sAssemblyTitle;
        public static string g_sFormtexten = "SYRIZO X608";
        public static string[] g_sRadioNamech = new string[1] { g_sAssemblyTitle };
        public static string[] g_sRadioNameen = new string[1] { "SYRIZO X608" };
        public static string g_sVersion = "R2.00.06";

        /// <summary>
        /// Static, so every form reads the same value through GetLang. It stays null until
        /// getSettingFile, SetLang or changeFormLanguage sets it to "Chinese" or "English".
        /// </summary>
        private static string language = null;
        private MySerialPort sP;

        /// <summary>
        /// Font applied to the tab pages only when the language is English.
        /// </summary>
        public string user_def_font = "Arial";
        public float user_def_font_size = 9f;
        /// <summary>
        /// False until the first FormMain_Load, which hides the form once and sets this so later
        /// refreshes leave the window visible.
        /// </summary>
        private bool RadioMain = false;
        /// <summary>
        /// Selected serial port name, seeded from the ini file and corrected in FormMain_Load and
        /// before each read or write when the port no longer exists.
        /// </summary>
        private string portName = null;
        private DataApplication dataApplication1 = null;
        /// <summary>
        /// The single data model handed to the child forms and the file and device dialogs. New and
        /// Read replace it with a different object, so child forms must be rebuilt through
        /// FormMain_Load to see the new one.
        /// </summary>
        private DataApplication dataApplication = new DataApplication();
        /// <summary>
        /// Cached references to parts of dataApplication, overwritten on every FormMain_Load.
        /// </summary>
        private DataChannelInfo[] dataChannelInfor = new DataChannelInfo[16];
        private DataSystemInfo dataSysInfor = new DataSystemInfo();
        private DataRadioInfo dataRadioInfo = new DataRadioInfo();
        /// <summary>
        /// Makes FormMain_Load parse the ini file only on its first call; later refreshes keep the
        /// in-memory language and port.
        /// </summary>
        private bool initformflag = true;
        private FormSystemInfo instanceFormSystem = null;
        /// <summary>
        /// Kept so New can reload channel data into the embedded channel form without rebuilding
        /// it.
        /// </summary>
        private FormChannelInfo instanceFormChInfo = null;
        public int lange = 0;
        /// <summary>
        /// Null means the data has no file yet, so Save falls through to Save As; Open and Save As
        /// set it, New clears it.
        /// </summary>
        private string filePath = null;
        private int w = 1;
        private int r = 1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mS_File;
        private System.Windows.Forms.ToolStripMenuItem mS_File_New;
        private System.Windows.Forms.ToolStripMenuItem mS_File_Open;
        private System.Windows.Forms.ToolStripMenuItem mS_File_Save;
        private System.Windows.Forms.ToolStripMenuItem mS_File_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem mS_File_Exit;
        private System.Windows.Forms.ToolStripMenuItem mS_Edit;
        private System.Windows.Forms.ToolStripMenuItem mS_Edit_ChannelInfo;
        private System.Windows.Forms.ToolStripMenuItem mS_Edit_SystemInfo;
        private System.Windows.Forms.ToolStripMenuItem mS_Edit_DTMF;
        private System.Windows.Forms.ToolStripMenuItem mS_Program;
        private System.Windows.Forms.ToolStripMenuItem mS_Program_Write;
        private System.Windows.Forms.ToolStripMenuItem mS_Program_Read;
        private System.Windows.Forms.ToolStripMenuItem mS_Setting;
        private System.Windows.Forms.ToolStripMenuItem mS_Setting_CommunicationPort;
        private System.Windows.Forms.ToolStripMenuItem mS_Setting_LanguageSelect;
        private System.Windows.Forms.ToolStripMenuItem mS_Help;
        private System.Windows.Forms.ToolStripMenuItem mS_Help_About;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsBtn_Open;
        private System.Windows.Forms.ToolStripButton tsBtn_Save;
        private System.Windows.Forms.ToolStripButton tsBtn_SysInfo;
        private System.Windows.Forms.ToolStripButton tsBtn_DTMFInfo;
        private System.Windows.Forms.ToolStripButton tsBtn_Write;
        private System.Windows.Forms.ToolStripButton tsBtn_Read;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.Label label_Empty;
        private System.Windows.Forms.Label label_FreqRange;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_model;
        private System.Windows.Forms.ToolStripMenuItem mS_Edit_RadioInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.ToolStripButton tsBtn_New;

        #endregion

        #region 初始化代码


        public FormMain()
        {
            // Windows NT 5.1 and 6.1 are matched by requiring Minor == 1 with Major 5 or 6; other
            // versions skip the compatibility step.
            PlatformID id = Environment.OSVersion.Platform;
            int Major = Environment.OSVersion.Version.Major;  // 获取对应crl Major 版本号
            int Minor = Environment.OSVersion.Version.Minor;  // 获取对应crl Minor 版本号
            string s = Environment.CurrentDirectory + "\\" + FormMain.g_sFormtextch + ".exe";
            if (id == PlatformID.Win32NT && Minor == 1 && (Major == 6 || Major == 5))   // XP or win7 
            {
                // The Layers key under the current user maps an executable path to a compatibility
                // mode and is writable without administrator rights.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);  
                if (key == null)
                    key = Registry.CurrentUser.CreateSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");   //当前用户的键，不需管理员权限
                // The value is written only when missing, so the relaunch below happens once per
                // user. On the next start the value exists and construction continues normally.
                if (key.GetValue(s) == null)
                {
                    // The mode takes effect only on a new process, so the app restarts itself and
                    // kills the current process before any UI is created.
                    key.SetValue(s, "WIN2000"); //win2000兼容模式
                    Application.ExitThread();
                    Application.Exit();
                    Application.Restart();  
                    Process.GetCurrentProcess().Kill();  
                }
                key.Close();

            }
            InitializeComponent();
            // Must run after InitializeComponent, which sets the toolbar image size to 20x20; this
            // raises it to 32x32.
            Size buttonSize = new Size(32, 32);     
            toolStrip.ImageScalingSize = buttonSize;    //工具条的图片大小
        }

        public void FormMain_Load(object sender, EventArgs e)
        {
            FormRadioMain formRadioMain = new FormRadioMain(dataApplication.dataRadioInfo);
            // The size is reset on every call, so each refresh also restores the window to
            // 1000x650.
            Height = 650;
            Width = 1000;
            // Settings are read before changeFormLanguage below, which needs language and portName
            // to be filled in.
            if (initformflag)
            {
                //解析ini文件
                getSettingFile();
                //只用初始化一次
                initformflag = false;
            }

            //初始化数据
            dataChannelInfor = dataApplication.dataChannelInfor;
            dataSysInfor = dataApplication.dataSysInfor;
            dataRadioInfo = dataApplication.dataRadioInfo;
            //语言初始化
            changeFormLanguage(language);

            // Only the first load hides the window; later calls come from menu actions and must
            // not hide it.
            if (!RadioMain)
            {
                Hide();
                RadioMain = true;
            }

            //串口号
            String[] PortList = SerialPort.GetPortNames();  //系统可用串口名称列表
            // With no ports on the system, portName and the port label are left as they were.
            if (PortList.Length > 0)
            {
                // A saved port that still exists is kept; otherwise the first listed port is used.
                // Example: saved COM3 with ports {COM1, COM4} gives COM1.
                if (portName != "")
                {
                    bool isPortExist = false;

                    for (int i = 0; i < PortList.Length; i++)
                    {
                        if (portName == PortList[i])
                        {
                            isPortExist = true;
                            break;
                        }
                    }
                    if (!isPortExist)
                    {
                        portName = PortList[0];
                    }
                }
                else
                {
                    portName = PortList[0];
                }
                label_Port.Text = portName;
            }

            //系统显示
            tabPage1.Controls.Clear();
            FormChannelInfo formChannelInfo = new FormChannelInfo(dataApplication);
            formChannelInfo.FormBorderStyle = FormBorderStyle.None;
            // TopLevel must be false before a Form can be added as a child control of a tab page.
            formChannelInfo.TopLevel = false;
            formChannelInfo.Dock = DockStyle.Fill;
            this.tabPage1.Controls.Add(formChannelInfo);
            formChannelInfo.WindowState = FormWindowState.Maximized;
            formChannelInfo.Show();
            // Only the channel form is remembered; New reloads its data through this reference.
            instanceFormChInfo = formChannelInfo;

            tabPage2.Controls.Clear();
            // The system tab gets only the system-info part of the model, taken from
            // dataApplication just above.
            FormSystemInfo formSysInfo = new FormSystemInfo(dataSysInfor);
            formSysInfo.FormBorderStyle = FormBorderStyle.None;
            formSysInfo.TopLevel = false;
            formSysInfo.Dock = DockStyle.Fill;
            this.tabPage2.Controls.Add(formSysInfo);
            formSysInfo.Show();

            tabPage3.Controls.Clear();
            FormRadioInformation formRadioInformation = new FormRadioInformation(dataApplication);
            formRadioInformation.FormBorderStyle = FormBorderStyle.None;
            formRadioInformation.TopLevel = false;
            formRadioInformation.Dock = DockStyle.Fill;
            this.tabPage3.Controls.Add(formRadioInformation);
            // The radio information form receives the port chosen above.
            formRadioInformation.portName = this.portName;
            formRadioInformation.Show();
            // Any language other than "English", including null, gets the Chinese tab titles and
            // caption.
            if (language == "English")
            {
                tabPage1.Text = "Channel";
                tabPage1.Font = new Font(user_def_font, user_def_font_size);
                tabPage2.Text = "General Setting";
                tabPage2.Font = new Font(user_def_font, user_def_font_size);
                tabPage3.Text = "Radio Information";
                tabPage3.Font = new Font(user_def_font, user_def_font_size);
                Text = g_sFormtexten;
            }
            else
            {
                tabPage1.Text = "信道参数";
                tabPage2.Text = "基本信息";
                tabPage3.Text = "对讲机信息";
                Text = g_sFormtextch;
            }

            //频段显示
            if(this.dataApplication.dataRadioInfo.FrequencyBand==0)
            {
                this.label_FreqRange.Text = "UHF:400-520MHz";
            }
            else if (this.dataApplication.dataRadioInfo.FrequencyBand == 1)
            {
                this.label_FreqRange.Text = "UHF:136-174MHz";
            }
            else if (this.dataApplication.dataRadioInfo.FrequencyBand == 2)
            {
                this.label_FreqRange.Text = "UHF:200-260MHz";
            }
            else if (this.dataApplication.dataRadioInfo.FrequencyBand == 3)
            {
                this.label_FreqRange.Text = "UHF:400-470MHz";
            }
        }

        //读取软件配置文件
        private bool getSettingFile()
        {
            // Reads Setting.ini next to the executable. In both keys, "Error" is the default
            // returned when the key is absent.
            string strFile = "";
            string arg = "";
            StringBuilder sb = new StringBuilder();

            try
            {
                strFile = Application.StartupPath + "\\Setting.ini";

                //language
                GetPrivateProfileString("Config", "lang", "Error", sb, 255, strFile);
                arg = sb.ToString();
                // An unrecognised or missing lang value becomes "Chinese" and is written back, so
                // the file always holds a valid language afterwards.
                if (arg == "Chinese")
                {
                    language = arg;
                }
                else if (arg == "English")
                {
                    language = arg;
                }
                else
                {
                    language = "Chinese";
                    WritePrivateProfileString("Config", "lang", "Chinese", strFile);
                }

                //com name
                GetPrivateProfileString("Config", "com", "Error", sb, 255, strFile);
                arg = sb.ToString();
                // A missing com key becomes COM1 and is stored. Any other stored text is taken as
                // is; FormMain_Load later replaces it when no such port exists.
                if (arg == "Error")
                {
                    portName = "COM1";
                    WritePrivateProfileString("Config", "com", "COM1", strFile);
                }
                else
                {
                    portName = arg;
                }

                // Returns false only if an exception is thrown while reading or writing the file.
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region 菜单响应
        private void mS_File_New_Click(object sender, EventArgs e)
        {
            // Disabling the File menu blocks a second New while this one runs; every path below
            // enables it again.
            mS_File.Enabled = false; //防止重复按

            // While the tab area is hidden, data is reset without asking. No full refresh is
            // needed, so only the channel form is reloaded.
            if (tabControl1.Visible==false)     //先判断主界面是否显示，若未显示则显示
            {                                   //显示后直接刷新数据无须版本等信息
                dataApplication = new DataApplication(); //初始化一个全新对象
                instanceFormChInfo.LoadData(this.dataApplication.dataChannelInfor);
                // Reloads the ini settings so language and port return to their stored values.
                getSettingFile();
                filePath = null;

                tabControl1.Visible = true;
                mS_File.Enabled = true;

                return;
            }

            // When the tabs are showing, existing data is replaced only after the user confirms
            // with Yes.
            DialogResult result = suggestionForClearData();

            if (result == DialogResult.Yes)
            {
                dataApplication = new DataApplication(); //确认清空后才换成全新对象
                instanceFormChInfo.LoadData(this.dataApplication.dataChannelInfor);
                // Rebuilds every tab over the new model, because the other embedded forms still
                // reference the old one.
                FormMain_Load(this, null);
                getSettingFile();
                filePath = null;

                mS_File.Enabled = true;
            }
            else
            {
                mS_File.Enabled = true;
            }
        }

        private void mS_File_Open_Click(object sender, EventArgs e)
        {
            //获取文件名
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Xml文件(*.xml)|*.xml";
            dialog.ValidateNames = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                filePath = fileName;

                FileTools ft = new FileTools();
                // The file is read into the current model object, and on success FormMain_Load
                // rebuilds the tabs to show it.
                if (ft.read(fileName, dataApplication))
                {
                    if (language == "Chinese")
                    {
                        MessageBox.Show("读取文件成功");
                    }
                    else
                    {
                        MessageBox.Show("Success!");
                    }

                    FormMain_Load(this, null);
                }
                else
                {
                    if (language == "Chinese")
                    {
                        MessageBox.Show("读取文件失败！");
                    }
                    else
                    {
                        MessageBox.Show("Failed!");
                    }
                }
            }
        }

        private void mS_File_Save_Click(object sender, EventArgs e)
        {
            if (filePath != null)
            {
                // OpenOrCreate keeps the old file's bytes, so the stream is cut to length 0.
                // Without that, a shorter save would leave the old file's tail after the new data.
                Stream myStreamwr = new FileStream(filePath, FileMode.OpenOrCreate);
                myStreamwr.Seek(0, SeekOrigin.Begin);
                myStreamwr.SetLength(0);

                FileTools fileTools = new FileTools();
                if (fileTools.save(myStreamwr, dataApplication) == false)
                {
                    if (language == "Chinese")
                    {
                        MessageBox.Show("保存失败!", "提示");
                    }
                    else
                    {
                        MessageBox.Show("Failure!", "Tips");
                    }
                }
                else
                {
                    if (language == "Chinese")
                    {
                        MessageBox.Show("保存成功!", "提示");
                    }
                    else
                    {
                        MessageBox.Show("Success!", "Tips");
                    }
                }
                myStreamwr.Close();
            }
            else
            {
                // With no known file yet, Save behaves exactly like Save As.
                mS_File_SaveAs.PerformClick();
            }
        }

        private void mS_File_SaveAs_Click(object sender, EventArgs e)
        {
            Stream myStreamwr = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Xml文件(*.xml)|*.xml";
            saveFileDialog.ValidateNames = true;
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckPathExists = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen name is remembered so later Save commands write to it without asking.
                if ((myStreamwr = saveFileDialog.OpenFile()) != null)
                {
                    filePath = saveFileDialog.FileName;

                    FileTools fileTools = new FileTools();
                    if (fileTools.save(myStreamwr, dataApplication) == false)
                    {
                        if (language == "Chinese")
                        {
                            MessageBox.Show("保存失败!", "提示");
                        }
                        else
                        {
                            MessageBox.Show("Failure!", "Tips");
                        }
                    }
                    else
                    {
                        if (language == "Chinese")
                        {
                            MessageBox.Show("保存成功!", "提示");
                        }
                        else
                        {
                            MessageBox.Show("Success!", "Tips");
                        }
                    }
                    
                    myStreamwr.Close();
                }
            }
        }

        private void mS_File_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mS_Edit_ChannelInfo_Click(object sender, EventArgs e)
        {
            // The embedded channel form is shown again only if it has been hidden.
            if (!instanceFormChInfo.Visible)
            {
                instanceFormChInfo.Show();
            }
        }

        private void mS_Edit_SystemInfo_Click(object sender, EventArgs e)
        {
            // Opens a separate modal editor on the same system-info part of the model as the one
            // in the tab.
            FormSystemInfo formSysInfo = new FormSystemInfo(dataApplication.dataSysInfor);
            formSysInfo.ShowDialog();
        }

        private void mS_Edit_DTMF_Click(object sender, EventArgs e)
        {
            // DTMF data has no tab and is edited only through this modal dialog.
            FormDTMFInfo formDTMFInfo = new FormDTMFInfo(dataApplication.dataDtmf);
            formDTMFInfo.ShowDialog();
        }

        private void mS_Edit_RadioInfo_Click(object sender, EventArgs e)
        {
            // Unlike the tab copy, this dialog is not followed by a refresh of the tabs.
            FormRadioInformation formRadioInformation = new FormRadioInformation(dataApplication);
            formRadioInformation.portName = portName;
            formRadioInformation.ShowDialog();
        }

        private int W
        {
            get
            {
                return w++;
            }
            set
            {
                w = value;
            }
        }
        private void mS_Program_Write_Click(object sender, EventArgs e)
        {
            //portname
            String[] PortList = SerialPort.GetPortNames();
            // Needs a port name and at least one system port. A saved name that no longer exists
            // is replaced by the first listed port, the same rule FormMain_Load uses.
            if (portName != null && (PortList.Length > 0))
            {

                if (Array.IndexOf(PortList, portName) == -1)
                {
                    portName = PortList[0]; //选择第一个串口
                }

                // FormProgressBar performs the transfer over the chosen port; the port it ends
                // with is copied back even if the transfer did not finish.
                FormProgressBar formProgress = new FormProgressBar(dataApplication);
                if (language == "Chinese")
                {
                    formProgress.Text = "写频";
                }
                else
                {
                    formProgress.Text = "Write";
                }

                formProgress.portName = portName;
                formProgress.ShowDialog();
                portName = formProgress.portName;

            }
            else
            {
                if (language == "Chinese")
                {
                    MessageBox.Show("端口不存在!");
                }
                else
                {
                    MessageBox.Show("The Port is invalid!");
                }
            }

        }

        private int R
        {
            get
            {
                return r++;
            }
            set
            {
                r = value;
            }
        }
        private void mS_Program_Read_Click(object sender, EventArgs e)
        {
            //portname
            String[] PortList = SerialPort.GetPortNames();
            if (portName != null && (PortList.Length > 0))
            {

                if (Array.IndexOf(PortList, portName) == -1)
                {
                    portName = PortList[0]; //选择第一个串口
                }

                FormProgressBar formProgress = new FormProgressBar(dataApplication);
                if (language == "Chinese")
                {
                    formProgress.Text = "读频";
                }
                else
                {
                    formProgress.Text = "Read";
                }
                formProgress.portName = portName;

                // Only a dialog result of OK replaces the model with the data read from the radio;
                // then FormMain_Load rebuilds all tabs over it.
                if (formProgress.ShowDialog() == DialogResult.OK)
                {
                    dataApplication = formProgress.appData;
                    portName = formProgress.portName;
                    FormMain_Load(this, null);
                }
            }
            else
            {
                if (language == "Chinese")
                {
                    MessageBox.Show("端口不存在!");
                }
                else
                {
                    MessageBox.Show("The Port is invalid!");
                }
            }


        }

        private void mS_Setting_CommunicationPort_Click(object sender, EventArgs e)
        {
            String strFile = "";
            FormCom formCom = new FormCom(portName);

            // A confirmed port is shown at once and stored in the ini file so the next start uses
            // it.
            if (formCom.ShowDialog() == DialogResult.OK)
            {
                portName = formCom.portName;
                label_Port.Text = portName;
                strFile = Application.StartupPath + "\\Setting.ini";
                WritePrivateProfileString("Config", "com", portName, strFile);
            }
        }

        private void mS_Setting_LanguageSelect_Click(object sender, EventArgs e)
        {
            // Keeps the language value from before the dialog; comparing afterwards shows whether
            // it was changed while the dialog was open.
            string temp = language;
            string strFile = "";

            FormLanguage formLanguage = new FormLanguage();
            if (formLanguage.ShowDialog() == DialogResult.OK)
            {
                //含义发生变化时才初始化
                if (temp != language)
                {
                    changeFormLanguage(language);

                    strFile = Application.StartupPath + "\\Setting.ini";
                    WritePrivateProfileString("Config", "lang", language, strFile);
                }

            }

            // Runs even when the dialog is cancelled, reapplying tab titles and caption for the
            // current language.
            FormMain_Load(this, null);
        }

        private void mS_Help_About_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog();
        }
        #endregion

        private void menuStrip_Click(object sender, EventArgs e)
        {

        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
        }
        //清除数据
        private DialogResult suggestionForClearData()
        {
            // Returns the user's Yes or No; callers clear data only on Yes.
            DialogResult dResult;
            if (language == "Chinese")
            {
                dResult = MessageBox.Show("将清空所有数据?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                dResult = MessageBox.Show("All Data will Clear?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            return dResult;

        }


        #region 语言选择
        /// <summary>
        /// Also writes the static language field, so GetLang sees the change right away.
        /// </summary>
        public void changeFormLanguage(string lang)
        {
            language = lang;
            if (lang == "Chinese")
            {
                // ApplyResources below picks localized text by the current UI culture, so the
                // culture must be set first.
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                        new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture =
                        new System.Globalization.CultureInfo("en-US");
            }

            //获取资源管理器
            System.ComponentModel.ComponentResourceManager resources =
                       new System.ComponentModel.ComponentResourceManager(typeof(FormMain));

            if (lang == "Chinese")
            {
                //机型LOGO
                label_model.Text = "机型: " + dataApplication.model;
            }
            else
            {
                label_model.Text = "Model: " + dataApplication.model;
            }

            label_model.Text = "";

            //menu
            ToolStripMenuItem toolStripMenuItem;

            // Every entry in the menu bar and in each drop-down is cast to ToolStripMenuItem. A
            // separator or other item type added to these menus would make the cast throw.
            foreach (Object item in menuStrip.Items)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            foreach (Object item in mS_File.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            foreach (Object item in mS_Edit.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            foreach (Object item in mS_Program.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            foreach (Object item in mS_Setting.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            foreach (Object item in mS_Help.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)item;
                resources.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }

            //toolstrip
            foreach (ToolStripItem tsItem in toolStrip.Items)
            {
                // Only buttons are localized here, so the toolbar separators are skipped.
                if (tsItem.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
                {
                    resources.ApplyResources(tsItem, tsItem.Name);
                }

            }
            // Toolbar images carry text, so each language has its own image set.
            if (lang == "Chinese")
            {
                tsBtn_New.Image = Resources.New;
                tsBtn_Open.Image = Resources.Open;
                tsBtn_Save.Image = Resources.Save;
                tsBtn_SysInfo.Image = Resources.SystemInfo;
                tsBtn_Read.Image = Resources.Read;
                tsBtn_Write.Image = Resources.Write;
            }
            else
            {
                tsBtn_New.Image = Resources.New_Eng;
                tsBtn_Open.Image = Resources.Open_Eng;
                tsBtn_Save.Image = Resources.Save_Eng;
                tsBtn_SysInfo.Image = Resources.SystemInfo_Eng;
                tsBtn_Read.Image = Resources.Read_Eng;
                tsBtn_Write.Image = Resources.Write_Eng;
            }

        }
        #endregion
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs once per second (the timer interval is 1000 ms) to keep the date label current.
            label_Date.Text = DateTime.Now.ToString();
        }
        /// <summary>
        /// Static access lets other forms read and change the shared language without a FormMain
        /// instance.
        /// </summary>
        public static string GetLang()
        {
            return language;
        }
        public static void SetLang(string ln)
        {
            language = ln;
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        private void FormMain_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this form receives the keys before its child controls. Ctrl+E opens
        /// the radio information dialog with its editing fields and OK/Cancel buttons enabled.
        /// </summary>
        public void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            FormRadioInformation formRadioInformation = new FormRadioInformation(dataApplication);
            if (e.Control && e.KeyCode == Keys.E) //允许修改序列号、扫频范围、跳频关闭、频段选择
            {
                formRadioInformation.btn_OK.Visible = true;
                formRadioInformation.btn_Cancel.Visible = true;
                formRadioInformation.tB_SerialNumber.Enabled = true;
                formRadioInformation.cbB_JmpFreq.Enabled = true;
                formRadioInformation.cbB_FrequencyBand.Enabled = true;
                formRadioInformation.tB_Embeddedinformation.Enabled = true;
                // Confirming the edit refreshes all tabs so a changed band or other value is
                // shown.
                if (formRadioInformation.ShowDialog() == DialogResult.OK)
                {
                    FormMain_Load(this, null);
                }
            }

        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void mS_Program_Click(object sender, EventArgs e)
        {

        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Win32 INI writer; it creates the file, section and key as needed.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Win32 INI reader; it copies the stored value, or def when the key is absent, into
        /// retVal, up to size characters.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #region 窗体设计器生成的代码

        /// <summary>
        /// Disposing the components container also disposes the timer registered in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu bar, toolbar, status panel with port, date, band and model labels, the
        /// three tabs and the one-second timer. Resource names match the control names so
        /// changeFormLanguage can reapply them. Each toolbar button uses the same handler as its
        /// menu item, and KeyPreview routes key presses to FormMain_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mS_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_File_New = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_File_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_File_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_File_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Edit_ChannelInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Edit_SystemInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Edit_DTMF = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Edit_RadioInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Program = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Program_Write = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Program_Read = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Setting_CommunicationPort = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Setting_LanguageSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mS_Help_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtn_New = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Open = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Read = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_SysInfo = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_DTMFInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Write = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_model = new System.Windows.Forms.Label();
            this.label_Date = new System.Windows.Forms.Label();
            this.label_Empty = new System.Windows.Forms.Label();
            this.label_FreqRange = new System.Windows.Forms.Label();
            this.label_Port = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_File,
                this.mS_Edit,
                this.mS_Program,
                this.mS_Setting,
                this.mS_Help});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip_ItemClicked);
            this.menuStrip.Click += new System.EventHandler(this.menuStrip_Click);

            this.mS_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_File_New,
                this.mS_File_Open,
                this.mS_File_Save,
                this.mS_File_SaveAs,
                this.mS_File_Exit});
            this.mS_File.Name = "mS_File";
            resources.ApplyResources(this.mS_File, "mS_File");

            this.mS_File_New.Name = "mS_File_New";
            resources.ApplyResources(this.mS_File_New, "mS_File_New");
            this.mS_File_New.Click += new System.EventHandler(this.mS_File_New_Click);

            this.mS_File_Open.Name = "mS_File_Open";
            resources.ApplyResources(this.mS_File_Open, "mS_File_Open");
            this.mS_File_Open.Click += new System.EventHandler(this.mS_File_Open_Click);

            this.mS_File_Save.Name = "mS_File_Save";
            resources.ApplyResources(this.mS_File_Save, "mS_File_Save");
            this.mS_File_Save.Click += new System.EventHandler(this.mS_File_Save_Click);

            this.mS_File_SaveAs.Name = "mS_File_SaveAs";
            resources.ApplyResources(this.mS_File_SaveAs, "mS_File_SaveAs");
            this.mS_File_SaveAs.Click += new System.EventHandler(this.mS_File_SaveAs_Click);

            this.mS_File_Exit.Name = "mS_File_Exit";
            resources.ApplyResources(this.mS_File_Exit, "mS_File_Exit");
            this.mS_File_Exit.Click += new System.EventHandler(this.mS_File_Exit_Click);

            this.mS_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_Edit_ChannelInfo,
                this.mS_Edit_SystemInfo,
                this.mS_Edit_DTMF,
                this.mS_Edit_RadioInfo});
            this.mS_Edit.Name = "mS_Edit";
            resources.ApplyResources(this.mS_Edit, "mS_Edit");

            this.mS_Edit_ChannelInfo.Name = "mS_Edit_ChannelInfo";
            resources.ApplyResources(this.mS_Edit_ChannelInfo, "mS_Edit_ChannelInfo");
            this.mS_Edit_ChannelInfo.Click += new System.EventHandler(this.mS_Edit_ChannelInfo_Click);

            this.mS_Edit_SystemInfo.Name = "mS_Edit_SystemInfo";
            resources.ApplyResources(this.mS_Edit_SystemInfo, "mS_Edit_SystemInfo");
            this.mS_Edit_SystemInfo.Click += new System.EventHandler(this.mS_Edit_SystemInfo_Click);

            this.mS_Edit_DTMF.Name = "mS_Edit_DTMF";
            resources.ApplyResources(this.mS_Edit_DTMF, "mS_Edit_DTMF");
            this.mS_Edit_DTMF.Click += new System.EventHandler(this.mS_Edit_DTMF_Click);

            this.mS_Edit_RadioInfo.Name = "mS_Edit_RadioInfo";
            resources.ApplyResources(this.mS_Edit_RadioInfo, "mS_Edit_RadioInfo");
            this.mS_Edit_RadioInfo.Click += new System.EventHandler(this.mS_Edit_RadioInfo_Click);

            this.mS_Program.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_Program_Write,
                this.mS_Program_Read});
            this.mS_Program.Name = "mS_Program";
            resources.ApplyResources(this.mS_Program, "mS_Program");
            this.mS_Program.Click += new System.EventHandler(this.mS_Program_Click);

            this.mS_Program_Write.Name = "mS_Program_Write";
            resources.ApplyResources(this.mS_Program_Write, "mS_Program_Write");
            this.mS_Program_Write.Click += new System.EventHandler(this.mS_Program_Write_Click);

            this.mS_Program_Read.Name = "mS_Program_Read";
            resources.ApplyResources(this.mS_Program_Read, "mS_Program_Read");
            this.mS_Program_Read.Click += new System.EventHandler(this.mS_Program_Read_Click);

            this.mS_Setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_Setting_CommunicationPort,
                this.mS_Setting_LanguageSelect});
            this.mS_Setting.Name = "mS_Setting";
            resources.ApplyResources(this.mS_Setting, "mS_Setting");

            this.mS_Setting_CommunicationPort.Name = "mS_Setting_CommunicationPort";
            resources.ApplyResources(this.mS_Setting_CommunicationPort, "mS_Setting_CommunicationPort");
            this.mS_Setting_CommunicationPort.Click += new System.EventHandler(this.mS_Setting_CommunicationPort_Click);

            this.mS_Setting_LanguageSelect.Name = "mS_Setting_LanguageSelect";
            resources.ApplyResources(this.mS_Setting_LanguageSelect, "mS_Setting_LanguageSelect");
            this.mS_Setting_LanguageSelect.Click += new System.EventHandler(this.mS_Setting_LanguageSelect_Click);

            this.mS_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mS_Help_About});
            this.mS_Help.Name = "mS_Help";
            resources.ApplyResources(this.mS_Help, "mS_Help");

            this.mS_Help_About.Name = "mS_Help_About";
            resources.ApplyResources(this.mS_Help_About, "mS_Help_About");
            this.mS_Help_About.Click += new System.EventHandler(this.mS_Help_About_Click);

            this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsBtn_New,
                this.tsBtn_Open,
                this.tsBtn_Save,
                this.toolStripSeparator1,
                this.tsBtn_Read,
                this.tsBtn_SysInfo,
                this.tsBtn_DTMFInfo,
                this.toolStripSeparator2,
                this.tsBtn_Write});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Click += new System.EventHandler(this.menuStrip_Click);

            this.tsBtn_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_New, "tsBtn_New");
            this.tsBtn_New.Name = "tsBtn_New";
            this.tsBtn_New.Click += new System.EventHandler(this.mS_File_New_Click);

            this.tsBtn_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Open, "tsBtn_Open");
            this.tsBtn_Open.Name = "tsBtn_Open";
            this.tsBtn_Open.Click += new System.EventHandler(this.mS_File_Open_Click);

            this.tsBtn_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Save, "tsBtn_Save");
            this.tsBtn_Save.Name = "tsBtn_Save";
            this.tsBtn_Save.Click += new System.EventHandler(this.mS_File_Save_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");

            this.tsBtn_Read.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Read, "tsBtn_Read");
            this.tsBtn_Read.Name = "tsBtn_Read";
            this.tsBtn_Read.Click += new System.EventHandler(this.mS_Program_Read_Click);

            this.tsBtn_SysInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_SysInfo, "tsBtn_SysInfo");
            this.tsBtn_SysInfo.Name = "tsBtn_SysInfo";
            this.tsBtn_SysInfo.Click += new System.EventHandler(this.mS_Edit_SystemInfo_Click);

            this.tsBtn_DTMFInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_DTMFInfo, "tsBtn_DTMFInfo");
            this.tsBtn_DTMFInfo.Name = "tsBtn_DTMFInfo";
            this.tsBtn_DTMFInfo.Click += new System.EventHandler(this.mS_Edit_DTMF_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");

            this.tsBtn_Write.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Write, "tsBtn_Write");
            this.tsBtn_Write.Name = "tsBtn_Write";
            this.tsBtn_Write.Click += new System.EventHandler(this.mS_Program_Write_Click);

            this.panel1.Controls.Add(this.label_model);
            this.panel1.Controls.Add(this.label_Date);
            this.panel1.Controls.Add(this.label_Empty);
            this.panel1.Controls.Add(this.label_FreqRange);
            this.panel1.Controls.Add(this.label_Port);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            resources.ApplyResources(this.label_model, "label_model");
            this.label_model.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_model.Name = "label_model";

            resources.ApplyResources(this.label_Date, "label_Date");
            this.label_Date.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Date.Name = "label_Date";

            resources.ApplyResources(this.label_Empty, "label_Empty");
            this.label_Empty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Empty.Name = "label_Empty";

            resources.ApplyResources(this.label_FreqRange, "label_FreqRange");
            this.label_FreqRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_FreqRange.Name = "label_FreqRange";

            resources.ApplyResources(this.label_Port, "label_Port");
            this.label_Port.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Port.Name = "label_Port";

            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);

            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);

            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMain_KeyPress);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}

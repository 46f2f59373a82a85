/*
 * Drives FormMain in UI tests that cover its three tabs, Setting.ini handling, language switching,
 * the serial port choice, Ctrl+E editing of the radio information and File > New. Each test gets a
 * fresh FormMain with no Setting.ini and the static language reset. Afterwards it disposes the
 * form and deletes the file again. Parallel runs are turned off for the assembly because every
 * test shares that file and that static state. Modal dialogs are driven through WhenShown, which
 * must be armed before the click or key press that opens the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPS_NoneDisplay.Tests
{
    //主界面：各测试从没有 Setting.ini 开始，结束时删掉它
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Setting.ini lives beside the executable, at Application.StartupPath.
        /// </summary>
        private static readonly string settingFile = Path.Combine(Application.StartupPath, "Setting.ini");
        private readonly FormMain form;

        public MainWindowTests()
        {
            // File.Delete does nothing when the file is absent, so the first test starts without
            // error.
            File.Delete(settingFile);
            // Resets the static language before the form is built, so a language chosen in an
            // earlier test does not leak in.
            FormMain.SetLang(null);
            form = new FormMain();
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(settingFile);
        }

        private TabControl Tabs
        {
            // Single throws unless the form holds exactly one TabControl.
            get { return form.Controls.OfType<TabControl>().Single(); }
        }

        private ToolStripMenuItem Menu(int menu, int item)
        {
            // Menus are addressed by position: the first index picks a top-level menu and the
            // second picks an item in its drop-down. For example, Menu(3, 1) is the second item of
            // the fourth menu, which these tests use to open FormLanguage.
            return (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        //模态窗口出现后对它操作；提示框是 Windows Forms 自己的窗口
        private static void WhenShown<T>(Action<T> act, bool messageBox = false) where T : Form
        {
            // Declared as null first so the lambda can refer to itself and unhook.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Idle keeps firing while a modal loop runs, so this check repeats until a
                // matching dialog exists. messageBox chooses between forms from the Windows Forms
                // assembly itself (message boxes) and the application's own dialogs.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && messageBox == (f.GetType().Assembly == typeof(Form).Assembly));
                if (dialog != null)
                {
                    // Unhooks before acting so act runs once, even if Idle fires again while act
                    // is working.
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            // Must be registered before the dialog opens, because ShowDialog blocks the test
            // thread until the dialog closes.
            Application.Idle += idle;
        }

        [Fact]
        public void LoadFillsTheThreeTabs()
        {
            // Load is invoked directly, so the tabs are built without showing the window.
            form.FormMain_Load(form, null);
            Assert.IsType<FormChannelInfo>(Tabs.TabPages[0].Controls[0]);
            Assert.IsType<FormSystemInfo>(Tabs.TabPages[1].Controls[0]);
            Assert.IsType<FormRadioInformation>(Tabs.TabPages[2].Controls[0]);
            // With no Setting.ini the tab titles come out in Chinese.
            Assert.Equal(new[] { "信道参数", "基本信息", "对讲机信息" }, Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("文件(&F)", form.MainMenuStrip.Items[0].Text);
        }

        [Fact]
        public void FirstStartWritesTheDefaultSettings()
        {
            form.FormMain_Load(form, null);
            // On a first start, loading writes exactly these three lines: the Chinese language and
            // COM1.
            Assert.Equal(new[] { "[Config]", "lang=Chinese", "com=COM1" }, File.ReadAllLines(settingFile));
        }

        [Fact]
        public void LanguageSwitchesToEnglishAndBack()
        {
            form.FormMain_Load(form, null);
            // Switches to English first and then back to 中文, checking the menu, the first tab and
            // Setting.ini after each switch.
            foreach (string lang in new[] { "English", "中文" })
            {
                WhenShown<FormLanguage>(f =>
                {
                    f.Controls.OfType<RadioButton>().Single(r => r.Text == lang).Checked = true;
                    f.AcceptButton.PerformClick();
                });
                Menu(3, 1).PerformClick();
                bool english = lang == "English";
                Assert.Equal(english ? "&File" : "文件(&F)", form.MainMenuStrip.Items[0].Text);
                Assert.Equal(english ? "Channel" : "信道参数", Tabs.TabPages[0].Text);
                Assert.Contains(english ? "lang=English" : "lang=Chinese", File.ReadAllLines(settingFile));
            }
        }

        [Fact]
        public void TheChosenPortGoesToTheStatusBarAndSettingIni()
        {
            form.FormMain_Load(form, null);
            string chosen = null;
            WhenShown<FormCom>(f =>
            {
                ComboBox ports = f.Controls.OfType<ComboBox>().Single();
                // Picks the last listed port and records its text, which both the status bar and
                // Setting.ini must then show.
                ports.SelectedIndex = ports.Items.Count - 1;
                chosen = ports.Text;
                f.AcceptButton.PerformClick();
            });
            Menu(3, 0).PerformClick();
            // The chosen port must appear in label_Port inside the form's single Panel.
            Assert.Equal(chosen, form.Controls.OfType<Panel>().Single().Controls["label_Port"].Text);
            Assert.Contains("com=" + chosen, File.ReadAllLines(settingFile));
        }

        [Fact]
        public void StartsInEnglishWhenSettingIniSaysSo()
        {
            // Written before Load so that the form reads English from it at startup.
            File.WriteAllText(settingFile, "[Config]\nlang=English\ncom=COM1\n");
            form.FormMain_Load(form, null);
            Assert.Equal("SYRIZO X608", form.Text);
            Assert.Equal("&Setting", form.MainMenuStrip.Items[3].Text);
            Assert.Equal("General Setting", Tabs.TabPages[1].Text);
        }

        //Ctrl+E 打开可修改的对讲机信息：确定写回，取消不写
        [Theory]
        [InlineData(true, "AB12345678XY")]
        [InlineData(false, "")]
        public void CtrlEEditsTheRadioInformation(bool ok, string expected)
        {
            form.FormMain_Load(form, null);
            WhenShown<FormRadioInformation>(f =>
            {
                f.tB_SerialNumber.Text = "AB12345678XY";
                (ok ? f.btn_OK : f.btn_Cancel).PerformClick();
            });
            // The key handler is called directly; the dialog action armed above runs inside its
            // modal loop. OK must copy the serial number into the tab view, while Cancel leaves it
            // empty.
            form.FormMain_KeyDown(form, new KeyEventArgs(Keys.Control | Keys.E));
            FormRadioInformation view = (FormRadioInformation)Tabs.TabPages[2].Controls[0];
            Assert.Equal(expected, view.tB_SerialNumber.Text);
        }

        //文件 > 新建：回答“是”清空对讲机信息，回答“否”保留（界面和数据都保留）
        [Theory]
        [InlineData(DialogResult.Yes, "")]
        [InlineData(DialogResult.No, "AB12345678XY")]
        public void NewClearsTheDataOnlyWhenConfirmed(DialogResult answer, string expected)
        {
            // Showing the form raises Load, unlike the other tests, which call FormMain_Load
            // themselves.
            form.Show();
            WhenShown<FormRadioInformation>(f =>
            {
                f.tB_SerialNumber.Text = "AB12345678XY";
                f.btn_OK.PerformClick();
            });
            form.FormMain_KeyDown(form, new KeyEventArgs(Keys.Control | Keys.E));
            // Targets the confirmation message box raised by File > New, and setting DialogResult
            // closes it with the chosen answer.
            WhenShown<Form>(f => f.DialogResult = answer, true);
            Menu(0, 0).PerformClick();
            FormRadioInformation view = (FormRadioInformation)Tabs.TabPages[2].Controls[0];
            Assert.Equal(expected, view.tB_SerialNumber.Text);
            //编辑 > 对讲机信息显示的是数据本身
            string edited = null;
            WhenShown<FormRadioInformation>(f =>
            {
                edited = f.tB_SerialNumber.Text;
                f.Close();
            });
            // Edit > radio information must open on the same data the tab shows, so after a "Yes"
            // its serial number is empty as well.
            Menu(1, 3).PerformClick();
            Assert.Equal(expected, edited);
        }
    }
}

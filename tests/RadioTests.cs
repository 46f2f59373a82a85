/*
 * Runs WriFreq1 and FormProgressBar against a radio.py process that answers on a serial link
 * created at a unique temporary path. Each test starts the script and waits for its first output
 * line. It then opens a MySerialPort on the link and performs read or write transfers, checking
 * the RESULT_STATE and the returned DataRadioInfo. The cases cover reading values, a round trip of
 * written values, a silent radio that must end in a handshake failure within a time limit, the
 * progress-bar path used by the menus, and writes refused for a different band or model. Dispose
 * kills the process and deletes the link.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    //通过 WriFreq1 和 MySerialPort 读写伪终端上的替身电台（stubs/radio.py）
    public class RadioTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps the links of different tests from clashing; xUnit
        /// builds one instance per test.
        /// </summary>
        private readonly string link = Path.Combine(Path.GetTempPath(), "ttyUSB_" + Guid.NewGuid().ToString("N"));
        private Process radio;

        private void StartRadio(string args)
        {
            // Runs from the test output directory, where radio.py is expected to sit, and --link
            // names the path the script should create.
            ProcessStartInfo info = new ProcessStartInfo("python3", "radio.py --link " + link + " " + args);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            radio = Process.Start(info);
            // Blocks until the script prints its first line, which signals that the link exists;
            // opening the port before that could fail.
            radio.StandardOutput.ReadLine();    //链接就绪
        }

        public void Dispose()
        {
            // Kill needs a started process, so every test here calls StartRadio first.
            radio.Kill();
            File.Delete(link);
        }

        //像 FormProgressBar 一样打开串口，读频或写频一次
        private DataRadioInfo Transfer(DataRadioInfo data, WRIFREQ_DIR dir, RESULT_STATE expected)
        {
            MySerialPort sP = new MySerialPort();
            sP.PortName = link;
            // DTR and RTS are raised before Open, matching how the port is prepared for the radio.
            sP.DtrEnable = true;
            sP.RtsEnable = true;
            sP.Open();
            try
            {
                WriFreq1 wriFreq = new WriFreq1(sP, data, dir);
                // DoIt1 runs the whole transfer synchronously and returns its outcome, and
                // bufForData is handed back for the caller to inspect.
                Assert.Equal(expected, wriFreq.DoIt1());
                return wriFreq.bufForData;
            }
            finally
            {
                // Closing in finally frees the link even when the assert throws, so the next
                // Transfer can open it again.
                sP.Close();
            }
        }

        //第二组：序列号、插入信息短于 8 个字符时，读到的值止于其末尾
        [Theory]
        [InlineData("--serial AB12345678XY --band 1 --emb \"HELLO RADIO\" --model MYT-369", "AB12345678XY", "HELLO RADIO", 1, 1)]
        [InlineData("--serial AB12 --band 3 --emb HI", "AB12", "HI", 3, 0)]
        public void ReadGivesTheRadiosValues(string radioArgs, string serial, string emb, int band, int model)
        {
            // Both rows fix the version to V1.00. The model argument MYT-369 is expected as Model
            // 1, and no model argument gives 0.
            StartRadio(radioArgs + " --version V1.00");
            DataRadioInfo info = Transfer(new DataRadioInfo(), WRIFREQ_DIR.DIR_READ, RESULT_STATE.SUCCESS);
            Assert.Equal(serial, info.SerialNumber);
            Assert.Equal("V1.00", info.SoftwareVersion);
            Assert.Equal(band, info.FrequencyBand);
            Assert.Equal(model, info.Model);
            Assert.Equal(emb, info.Embeddedinformation);
        }

        //电台不应答：换遍 GetPortNames 列出的端口（其中一个已不存在、打不开）后以握手失败结束，不卡住
        [Fact]
        public async Task ASilentRadioEndsInAFailedHandshake()
        {
            // --off keeps the radio silent, so no handshake can succeed.
            StartRadio("--off");
            string missing = "/dev/ttyUSB_" + Guid.NewGuid().ToString("N");
            // WaitForExit makes sure the dangling link exists before the transfer walks the port
            // list.
            Process.Start("ln", "-s /nonexistent " + missing).WaitForExit();
            try
            {
                // Task.Run keeps the blocking transfer off the test thread so the 120-second limit
                // can be checked.
                Task read = Task.Run(() => Transfer(new DataRadioInfo(), WRIFREQ_DIR.DIR_READ, RESULT_STATE.ILLEAGE_HANDSHAKE));
                Assert.Same(read, await Task.WhenAny(read, Task.Delay(TimeSpan.FromSeconds(120))));   //握手结束，没有卡住
                // Awaiting rethrows any assertion failure raised inside Transfer.
                await read;
            }
            finally
            {
                File.Delete(missing);
            }
        }

        [Fact]
        public void WriteThenReadGivesTheWrittenValuesBack()
        {
            StartRadio("--serial AB12345678XY --band 1 --emb \"HELLO RADIO\"");
            // Reads first so the data to write starts from the radio's own values, including its
            // band.
            DataRadioInfo info = Transfer(new DataRadioInfo(), WRIFREQ_DIR.DIR_READ, RESULT_STATE.SUCCESS);
            info.SerialNumber = "ZZ98765432AA";
            info.JmpFreq = 2;
            info.Embeddedinformation = "NEW WORDS";
            Transfer(info, WRIFREQ_DIR.DIR_WRITE, RESULT_STATE.SUCCESS);

            // A fresh DataRadioInfo ensures the asserts can pass only on values that came back
            // from the radio.
            DataRadioInfo back = Transfer(new DataRadioInfo(), WRIFREQ_DIR.DIR_READ, RESULT_STATE.SUCCESS);
            Assert.Equal("ZZ98765432AA", back.SerialNumber);
            Assert.Equal(2, back.JmpFreq);
            Assert.Equal("NEW WORDS", back.Embeddedinformation);
        }

        //像 FormMain 的 程序 > 写频、读频 一样通过 FormProgressBar：写频以提示框结束，读频把读到的值交回
        [Fact]
        public void ProgressBarWritesThenReadsBackThroughTheMenusSetUp()
        {
            StartRadio("--serial AB12345678XY --band 1");
            DataApplication data = new DataApplication();
            // Band 1 matches the radio's --band 1, so the write is accepted.
            data.dataRadioInfo.FrequencyBand = 1;
            data.dataRadioInfo.SerialNumber = "ZZ98765432AA";
            //关掉本测试里出现的提示框（Windows Forms 自己的窗口）
            EventHandler closeTips = (s, e) => Application.OpenForms.OfType<Form>()
                .Where(f => f.Modal && f.GetType().Assembly == typeof(Form).Assembly).ToList().ForEach(f => f.Close());
            // Idle fires while ShowDialog runs its loop, so any message box is closed soon after
            // it appears.
            Application.Idle += closeTips;
            try
            {
                FormProgressBar write = new FormProgressBar(data);
                // The two dialogs differ only in their title, 写频 and Read, so FormProgressBar must
                // take the direction from Text.
                write.Text = "写频";
                write.portName = link;
                write.ShowDialog();

                // A fresh DataApplication ensures the final asserts see only values read back from
                // the radio.
                data = new DataApplication();
                FormProgressBar read = new FormProgressBar(data);
                read.Text = "Read";
                read.portName = link;
                Assert.Equal(DialogResult.OK, read.ShowDialog());
            }
            finally
            {
                Application.Idle -= closeTips;
            }
            Assert.Equal("ZZ98765432AA", data.dataRadioInfo.SerialNumber);
            Assert.Equal(1, data.dataRadioInfo.FrequencyBand);
        }

        //频段或机型与电台不符时拒绝写频，电台里的数据不变
        [Theory]
        [InlineData("--band 2", RESULT_STATE.ILLEAGE_FREDBAND)]
        [InlineData("--band 1 --model MYT-369", RESULT_STATE.ILLEAGE_MODEL)]
        public void WriteToAnotherRadioIsRefused(string radioArgs, RESULT_STATE expected)
        {
            // Data for band 1 goes to a radio on band 2, or to a radio on band 1 whose model is
            // MYT-369, and either write must be refused with the given state.
            StartRadio("--serial AB12345678XY " + radioArgs);
            DataRadioInfo info = new DataRadioInfo();
            info.FrequencyBand = 1;
            info.SerialNumber = "ZZ98765432AA";
            Transfer(info, WRIFREQ_DIR.DIR_WRITE, expected);

            // Reading back the original serial number shows that nothing was written.
            DataRadioInfo back = Transfer(new DataRadioInfo(), WRIFREQ_DIR.DIR_READ, RESULT_STATE.SUCCESS);
            Assert.Equal("AB12345678XY", back.SerialNumber);
        }
    }
}

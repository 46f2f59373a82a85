/*
 * Runs a framed serial-port exchange with a radio to read or write a block of device information.
 * DoIt1 drives it: handShake steps through STATE_HANDSHAKE1..5 (send handshake, detect the reply
 * layout, check the model, send the check key), then readInfo1 or writeInfo1 walks four 8-byte
 * blocks from address 0x03E0 and sends a finish command. Every outgoing command is framed by
 * Composition_Package into send_data_package, and every reply lands in bufForReceiveData. A
 * 3-second System.Timers.Timer runs on another thread and shares state, flagRetry, timesForRetry
 * and flagTransmitting with the polling loops under syncObj. It resends, moves to the next COM
 * port, or stops the loops when replies stop coming.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;

namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Chosen once in the constructor; it decides whether the decoded fields go into a fresh
    /// DataRadioInfo (read) or are taken from the caller's object (write).
    /// </summary>
    enum WRIFREQ_DIR
    {
        DIR_READ,
        DIR_WRITE
    }

    /// <summary>
    /// Shared handshake steps come first, then one send/wait cycle per read or write step. In each
    /// pair the odd state sends and the next state polls BytesToRead for the reply.
    /// </summary>
    enum STATE
    {
        STATE_HANDSHAKE1,
        STATE_HANDSHAKE2,
        STATE_HANDSHAKE3,
        STATE_HANDSHAKE4,
        STATE_HANDSHAKE5,
        STATE_READ1,
        STATE_READ2,
        STATE_READ3,
        STATE_READ4,
        STATE_WRITE1,
        STATE_WRITE2,
        STATE_WRITE3,
        STATE_WRITE4
    }
    class WriFreq1
    {
        private MySerialPort sP;
        /// <summary>
        /// Called from the constructor, so the 3000 ms timer is already running before DoIt1
        /// starts. With AutoReset true it keeps firing every interval until the object is
        /// discarded.
        /// </summary>
        void TimerInit()
        {
            timer = new System.Timers.Timer();
            timer.Interval = 3000;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            timer.AutoReset = true;
            timer.Enabled = true;
        }
        /// <summary>
        /// Timer_Elapsed runs on a thread-pool thread, so every change it makes to state or the
        /// port is done under syncObj, the same lock the polling loops take on each pass.
        /// </summary>
        private System.Timers.Timer timer;
        private object syncObj = new object();//主循环与定时器线程互斥：定时器改状态、换串口时主循环不读写串口
        /// <summary>
        /// In read mode appData keeps the caller's object and bufForData is a new empty one that
        /// the decoders fill. In write mode both point at the caller's object, so the model and
        /// band checks compare against the data about to be written.
        /// </summary>
        public WriFreq1(MySerialPort sP, DataRadioInfo data, WRIFREQ_DIR dir)
        {
            this.sp = sP;
            if (dir == WRIFREQ_DIR.DIR_READ)
            {
                appData = data;
                bufForData = new DataRadioInfo();
                opDir = WRIFREQ_DIR.DIR_READ;
            }
            else
            {
                bufForData = data;
                appData = data;
                opDir = WRIFREQ_DIR.DIR_WRITE;
            }
            // Timer setup comes last so that the fields it touches are already assigned when the
            // first Elapsed can fire.
            TimerInit();
        }





        private byte counts = 0;//错误次数
        private bool single_comport = true;//单COM口
        public int progressV = 96;//进度条进度
        /// <summary>
        /// These lengths are set in STATE_HANDSHAKE2 to either the command lengths or 0, depending
        /// on the reply layout. Every later reply offset adds them, so the same parsing code works
        /// whether or not the reply buffer begins with the sent command.
        /// </summary>
        int handshake_cmd_len = 0;//握手指令长度
        int read_cmd_total_len = 0;//传输写频指令时指令长度
        int read_checkkey_cmd_len = 0;
        int read_finish_cmd_len = 0;
        int write_cmd_total_len = 0;//传输写频指令时指令长度
        int write_checkkey_cmd_len = 0;
        int write_finish_cmd_len = 0;
        /// <summary>
        /// Holds one framed command at a time. Composition_Package overwrites it and the caller
        /// writes data.Length + 1 bytes from it, so a command can be at most 99 bytes.
        /// </summary>
        byte[] send_data_package = new byte[100];
        byte[] read_cmd = new byte[7] { 0x24, 0x05, 0x01, 0x52, 0x00, 0x00, 0x08 };
        /// <summary>
        /// Bytes 4 and 5 hold the block address high byte first. They start equal to eepAddr1's
        /// initial 0x03E0, and readInfo1 rewrites them after each reply.
        /// </summary>
        byte[] read_cmd2 = new byte[7] { 0x24, 0x05, 0x01, 0x52, 0x03, 0xE0, 0x08 };
        byte[] buf1 = new byte[8];
        byte[] handshake = new byte[12] { 0x24, 0x0A, 0x01, 0x02, 0x43, 0x4F, 0x4E, 0x4E, 0x45, 0x43, 0x54, 0x02 };
        /// <summary>
        /// Bytes from index 4 onward are overwritten with the operator password when radioinfo1 is
        /// not 1; in the other path the bytes are sent as declared.
        /// </summary>
        public byte[] checkkey_read = new byte[10] { 0x24, 0x08, 0x01, 0x52, 0x58, 0x59, 0x40, 0x31, 0x36, 0x00 };
        byte[] checkkey_write = new byte[10] { 0x24, 0x08, 0x01, 0x57, 0x58, 0x59, 0x40, 0x31, 0x36, 0x00 };
        byte[] read_finish_cmd = new byte[7] { 0x24, 0x05, 0x01, 0x52, 0x45, 0x4E, 0x44 };
        byte[] write_finish_cmd = new byte[7] { 0x24, 0x05, 0x01, 0x57, 0x45, 0x4E, 0x44 };
        /// <summary>
        /// dat1 is a template with its payload (indexes 7..14) all 0xFF. dat2 is the working frame,
        /// copied back from dat1 after each acknowledged write, so bytes a block does not set go
        /// out as 0xFF.
        /// </summary>
        byte[] dat1 = new byte[15] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x08, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        byte[] dat2 = new byte[15] { 0x24, 0x0D, 0x01, 0x57, 0x00, 0x00, 0x08, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        byte[] TabelHandShake1 = new byte[8] { 0x50, 0x52, 0x4F, 0x47, 0x52, 0x41, 0x4D, 0x23 };
        byte[] TabelHandShake2 = new byte[8] { 0x49, 0x4E, 0x46, 0x4F, 0x52, 0x41, 0x4D, 0x23 };
        byte[] TabelHandShake3 = new byte[4] { 0x52, 0x02, 0xF0, 0x06 };
        byte[] TabelEndCommucation = new byte[4] { 0x45, 0x4E, 0x44, 0x23 };
        /// <summary>
        /// Every poll reads all pending bytes into this buffer from index 0. Each state then parses
        /// fixed offsets from it, and HANDSHAKE3 and HANDSHAKE4 reuse the bytes read by HANDSHAKE2
        /// without reading again.
        /// </summary>
        byte[] bufForReceiveData = new byte[206];
        /// <summary>
        /// Target of every decoder (model, version, band, serial, insert text, jump value). In read
        /// mode it is separate from appData until the caller copies it.
        /// </summary>
        public DataRadioInfo bufForData = null;
        DataRadioInfo appData = null;
        public ushort eepAddr = 0;
        /// <summary>
        /// Current block address for both readInfo1 and writeInfo1. It advances by 8 per block,
        /// through 0x03E0, 0x03E8, 0x03F0 and 0x03F8, and is not reset between calls.
        /// </summary>
        public ushort eepAddr1 = 0x03e0;
        int numOfChannel = 0;
        int radioinfo1 = 0;
        private MySerialPort sp = null;
        public WRIFREQ_DIR opDir = WRIFREQ_DIR.DIR_READ;
        public STATE state = STATE.STATE_HANDSHAKE1;
        public bool flagTransmitting = false;
        /// <summary>
        /// Set by the timer when it fires. The read and write loops see it as true, skip one pass
        /// and clear it, so no command is sent while the timer is deciding whether to resend or
        /// switch ports.
        /// </summary>
        bool flagRetry = false;
        bool model_pd = true;
        /// <summary>
        /// Counts timer ticks left before giving up. Each step that makes progress resets it to 3,
        /// so three ticks in a row with no progress end the exchange, or in STATE_HANDSHAKE2 move
        /// to the next port.
        /// </summary>
        int timesForRetry = 3;
        /// <summary>
        /// Set to 1 by setRadioInfo2 when the radio's band byte differs from the data being
        /// written; HANDSHAKE4 then aborts with ILLEAGE_FREDBAND.
        /// </summary>
        int FreqBand = 0;
        int jmp = 0;
        public int totel1 = 100;//带读频分割总长度
        public int totel2 = 96;////带写频分割总长度
        public int totel = 0;//分割进度


        /// <summary>
        /// XORs buf[offset] through buf[len], both inclusive, so len acts as an end index. For
        /// example, offset 3 and len 6 give buf[3]^buf[4]^buf[5]^buf[6].
        /// </summary>
        byte xorChecksum(byte[] buf, int offset, int len)
        {
            byte ret;
            ret = buf[offset];
            for (int i = offset + 1; i < len + 1; i++)
            {
                ret ^= buf[i];
            }
            return ret;
        }

        /// <summary>
        /// Writes two upper-case hex digits per byte with no separator, so {0x24, 0x0A} becomes
        /// "240A". A null array gives an empty string.
        /// </summary>
        static string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// <summary>
        /// Runs one full exchange on the calling thread and blocks until the loops return or the
        /// timer clears flagTransmitting. Any exception thrown inside, such as an index past a
        /// buffer end while parsing or building a frame, is reported as ILLEGAL_DATA rather than
        /// thrown.
        /// </summary>
        public RESULT_STATE DoIt1()
        {
            RESULT_STATE ret = RESULT_STATE.SUCCESS;

            // With radioinfo1 at 1, HANDSHAKE4 sends the check-key commands as declared instead of
            // inserting the operator password.
            radioinfo1 = 1;
            flagTransmitting = true;
            state = STATE.STATE_HANDSHAKE1;

            try
            {
                // Only SUCCESS continues to the data phase. ILLEAGE_MODEL, ILLEAGE_FREDBAND,
                // ILLEAGE_PWD and ILLEAGE_HANDSHAKE are returned unchanged.
                ret = handShake();
                if (ret == RESULT_STATE.SUCCESS)
                {
                    if (opDir == WRIFREQ_DIR.DIR_READ)
                    {
                        state = STATE.STATE_READ1;
                        if (readInfo1() && model_pd)
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        else if (!readInfo1() && !model_pd)
                        {
                            return RESULT_STATE.ILLEAGE_MODEL;
                        }
                        else
                            return RESULT_STATE.FAIL;
                    }
                    else
                    {
                        // writeInfo1 takes each block's content from appData, which in write mode
                        // is the caller's object.
                        state = STATE.STATE_WRITE1;
                        if (writeInfo1())
                        {
                            return RESULT_STATE.SUCCESS;
                        }
                        else
                            return RESULT_STATE.FAIL;
                    }
                }
                else
                    return ret;
            }
            catch
            {
                return RESULT_STATE.ILLEGAL_DATA;
            }
        }

        /// <summary>
        /// Static, so every instance shares one index into the list of port names. handShake resets
        /// it to 0, and Timer_Elapsed advances it each time it switches ports.
        /// </summary>
        static int pIdx = 0;
        /// <summary>
        /// Polls the port in a loop that ends only by returning or by flagTransmitting going false;
        /// the timer clears it after repeated timeouts or when the port list is used up. A loop
        /// exit without a return gives ILLEAGE_HANDSHAKE.
        /// </summary>
        RESULT_STATE handShake()
        {
            timesForRetry = 3;
            pIdx = 0;

            // The lock is taken once per pass and released between passes, which lets
            // Timer_Elapsed run between two polls.
            while (flagTransmitting)
            lock (syncObj)
            {
                // Unlike the read and write loops, this loop never clears flagRetry itself. Passes
                // do nothing until the timer has finished its decision and reset the flag.
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        case STATE.STATE_HANDSHAKE1:
                            Composition_Package(handshake);
                            // Sends the 12-byte command plus its checksum, 13 bytes in total, then
                            // restarts the timer to wait for the reply.
                            sp.Write(send_data_package, 0, handshake.Length + 1);
                            state = STATE.STATE_HANDSHAKE2;
                            flagRetry = false;
                            timer.Start();
                            break;
                        case STATE.STATE_HANDSHAKE2:
                            // First reply layout (at least 28 bytes): bytes 4..10 must equal
                            // handshake[4..10] and bytes 12 and 13 must be 0x14 and 0x0E. If the
                            // check fails, the bytes are still consumed and the state stays
                            // HANDSHAKE2, so the timer resends.
                            if (sp.BytesToRead >= (17 + 11))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                if ((bufForReceiveData[4] == 0x43)
                                        && (bufForReceiveData[5] == 0x4F)
                                        && (bufForReceiveData[6] == 0x4E)
                                        && (bufForReceiveData[7] == 0x4E)
                                        && (bufForReceiveData[8] == 0x45)
                                        && (bufForReceiveData[9] == 0x43)
                                        && (bufForReceiveData[10] == 0x54)
                                        && (bufForReceiveData[handshake.Length] == 0x14)
                                        && (bufForReceiveData[1 + handshake.Length] == 0x0E)
                                    )
                                {
                                    // In this layout every later reply carries the sent command
                                    // ahead of the answer. Storing the command lengths shifts all
                                    // later offsets past it; for example the model name is read
                                    // from index 12 + 3 = 15.
                                    handshake_cmd_len = handshake.Length;
                                    read_cmd_total_len = read_cmd.Length;
                                    read_checkkey_cmd_len = checkkey_read.Length;
                                    read_finish_cmd_len = read_finish_cmd.Length;
                                    write_cmd_total_len = dat2.Length;
                                    write_checkkey_cmd_len = checkkey_write.Length;
                                    write_finish_cmd_len = write_finish_cmd.Length;
                                    single_comport = true;
                                    state = STATE.STATE_HANDSHAKE3;
                                }
                            }
                            else if (sp.BytesToRead >= 16)
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                if ((bufForReceiveData[0] == 0x24)
                                  && (bufForReceiveData[1] == 0x0E))
                                {
                                    // Second layout (16 to 27 bytes, starting 0x24 0x0E): the
                                    // answer starts at index 0, so every offset shift is 0 and the
                                    // model name is read from index 3.
                                    handshake_cmd_len = 0;
                                    read_cmd_total_len = 0;
                                    read_checkkey_cmd_len = 0;
                                    read_finish_cmd_len = 0;
                                    write_cmd_total_len = 0;
                                    write_checkkey_cmd_len = 0;
                                    write_finish_cmd_len = 0;
                                    single_comport = false;
                                    state = STATE.STATE_HANDSHAKE3;
                                }
                            }
                            //接收到的数据长度不够，不做处理
                            break;
                        // Parses the model name from the buffer filled in HANDSHAKE2 without
                        // reading the port again, always at index handshake_cmd_len + 3.
                        case STATE.STATE_HANDSHAKE3:
                            //收到握手报文1后发回的电台型号报文
                            int errorCnt = 0;
                            int errorTime = 3;
                            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
                            string MYT390 = "MYT-390";
                            string MYT369 = "MYT-369";
                            string MYT390S = "MYT-390S";
                            // Starts from the model already in bufForData. In write mode this is
                            // the caller's model; in read mode it is the fresh object's value,
                            // which the comparisons below overwrite.
                            int tmpForModel = bufForData.Model;
                            byte[] bufForMYT390 = Encoding.ASCII.GetBytes(MYT390);
                            byte[] bufForMYT369 = Encoding.ASCII.GetBytes(MYT369);
                            byte[] bufForMYT390S = Encoding.ASCII.GetBytes(MYT390S);
                            int lenMYT390 = bufForMYT390.Length;
                            int lenMYT369 = bufForMYT369.Length;
                            int lenMYT390S = bufForMYT390S.Length;

                            if (opDir == WRIFREQ_DIR.DIR_READ)
                            {
                                //收到MYT-390
                                if (errorCnt == 0)
                                {
                                    // The first model name is compared byte by byte. A mismatch
                                    // increments errorCnt and breaks, and the errorCnt == 1 and ==
                                    // 2 blocks then try the next comparison, so each test runs
                                    // only after the previous one failed.
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 + lenMYT390); i++)
                                    {
                                        if (bufForMYT390[i - (handshake_cmd_len + 3)] == bufForReceiveData[i])
                                        {
                                            tmpForModel = 0;
                                        }
                                        else
                                        {
                                            errorCnt++;
                                            break;
                                        }

                                    }

                                }
                                //收到MYT-369
                                if (errorCnt == 1)
                                {
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 + lenMYT369); i++)
                                    {
                                        if (bufForMYT369[i - (handshake_cmd_len + 3)] == bufForReceiveData[i])
                                        {
                                            tmpForModel = 1;
                                        }
                                        else
                                        {
                                            errorCnt++;
                                            break;
                                        }
                                    }
                                }
                                if (errorCnt == 2)
                                {
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 - 1 + lenMYT390S); i++)
                                    {
                                        if (bufForMYT390[i - (handshake_cmd_len + 3)] == bufForReceiveData[i])
                                        {
                                            tmpForModel = 2;
                                        }
                                        else
                                        {
                                            errorCnt++;
                                            break;
                                        }
                                    }
                                }
                                // The handshake is rejected only when all three comparisons failed
                                // and tmpForModel ended up non-zero. Otherwise the value left in
                                // tmpForModel is stored as the model and the handshake goes on.
                                if (errorCnt >= errorTime)
                                {
                                    if (tmpForModel != 0)
                                    {
                                        return RESULT_STATE.ILLEAGE_MODEL;
                                    }
                                }

                                bufForData.Model = tmpForModel;
                                state = STATE.STATE_HANDSHAKE4;

                            }
                            else if (opDir == WRIFREQ_DIR.DIR_WRITE)
                            {
                                // In write mode the reply must match the name of the model being
                                // written. Any differing byte stops the exchange with
                                // ILLEAGE_MODEL before anything is written.
                                if (tmpForModel == 0)
                                {
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 + lenMYT390); i++)
                                    {
                                        if (bufForMYT390[i - (handshake_cmd_len + 3)] != bufForReceiveData[i])
                                        {
                                            flagTransmitting = false;
                                            return RESULT_STATE.ILLEAGE_MODEL;
                                        }
                                    }
                                }
                                else if (tmpForModel == 1)
                                {
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 + lenMYT369); i++)
                                    {
                                        if (bufForMYT369[i - (handshake_cmd_len + 3)] != bufForReceiveData[i])
                                        {
                                            flagTransmitting = false;
                                            return RESULT_STATE.ILLEAGE_MODEL;
                                        }
                                    }
                                }
                                else if (tmpForModel == 2)
                                {
                                    for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 3 - 1 + lenMYT390S); i++)
                                    {
                                        if (bufForMYT390[i - (handshake_cmd_len + 3)] != bufForReceiveData[i])
                                        {
                                            flagTransmitting = false;
                                            return RESULT_STATE.ILLEAGE_MODEL;
                                        }
                                    }
                                }
                                state = STATE.STATE_HANDSHAKE4;
                            }
                            else break;
                            break;
                        case STATE.STATE_HANDSHAKE4:

                            //获取软件版本号
                            byte[] buffer = new byte[6];
                            // Copies 6 bytes from index handshake_cmd_len + 11 onward (indexes
                            // 23..28 in the first layout, 11..16 in the second) and decodes them
                            // as the software version.
                            for (int i = (handshake_cmd_len + 3); i < (handshake_cmd_len + 9); i++)
                            {
                                buffer[i - (handshake_cmd_len + 3)] = bufForReceiveData[i + 8];
                            }
                            explainRadioVersion(buffer);

                            if (radioinfo1 == 1)
                            {
                                //收到读频报文发指令继续握手
                                if (opDir == WRIFREQ_DIR.DIR_READ)
                                {
                                    // Read mode records the radio's band from the same reply
                                    // before the check key is sent.
                                    explainFreqBand(bufForReceiveData);
                                    Composition_Package(checkkey_read);
                                    sp.Write(send_data_package, 0, checkkey_read.Length + 1);

                                }
                                //收到写频报文
                                else
                                {
                                    // Write mode compares the radio's band with appData's. On a
                                    // mismatch it returns ILLEAGE_FREDBAND before sending the
                                    // check key, so no block is written.
                                    setRadioInfo2(bufForReceiveData, this.appData);
                                    if (FreqBand == 1)
                                    {
                                        return RESULT_STATE.ILLEAGE_FREDBAND;

                                    }
                                    Composition_Package(checkkey_write);
                                    sp.Write(send_data_package, 0, checkkey_write.Length + 1);
                                }
                            }
                            else
                            {
                                encoder = new System.Text.ASCIIEncoding();
                                // Password source for the other check-key path. Its ASCII bytes
                                // replace the key bytes from index 4, so a password longer than 6
                                // bytes runs past the 10-byte array.
                                byte[] pwd = encoder.GetBytes(FormSystemInfo.systemInfoDat.OptPwd);
                                //发送密码
                                //收到读频报文
                                if (opDir == WRIFREQ_DIR.DIR_READ)
                                {
                                    explainFreqBand(bufForReceiveData);
                                    for (int i = (0); i < pwd.Length; i++)
                                    {
                                        checkkey_read[i + 4] = pwd[i];
                                    }
                                    for (int i = 0; i < 6 - pwd.Length; i++)
                                    {
                                        checkkey_read[pwd.Length + 4] = 0;
                                    }
                                    Composition_Package(checkkey_read);
                                    sp.Write(send_data_package, 0, checkkey_read.Length + 1);
                                }
                                //收到写频报文
                                else
                                {
                                    setRadioInfo2(bufForReceiveData, this.appData);
                                    if (FreqBand == 1)
                                    {
                                        return RESULT_STATE.ILLEAGE_FREDBAND;

                                    }

                                    for (int i = (0); i < pwd.Length; i++)
                                    {
                                        checkkey_write[i + 4] = pwd[i];
                                    }


                                    for (int i = 0; i < 6 - pwd.Length; i++)
                                    {
                                        checkkey_write[pwd.Length + 4] = 0;
                                    }
                                    Composition_Package(checkkey_write);
                                    sp.Write(send_data_package, 0, checkkey_write.Length + 1);
                                }
                            }
                            // Both paths then wait in HANDSHAKE5 with a fresh retry count and a
                            // restarted timer.
                            state = STATE.STATE_HANDSHAKE5;
                            timesForRetry = 3;
                            flagRetry = false;
                            timer.Start();
                            break;
                        case STATE.STATE_HANDSHAKE5:
                            //读频收到密码正确信息
                            int ptrtmp = 0;
                            if (opDir == WRIFREQ_DIR.DIR_READ)
                            {
                                ptrtmp = read_checkkey_cmd_len;
                            }
                            else
                            {
                                ptrtmp = write_checkkey_cmd_len;
                            }
                            // The check-key reply must hold at least 4 + key length bytes. In the
                            // first layout the key itself comes first, so the status byte is at
                            // index 3 + 10 = 13; in the second it is at index 3.
                            if (sp.BytesToRead >= (4 + ptrtmp))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                // Only 0x06 at that index completes the handshake. Any other value
                                // stops the exchange at once with ILLEAGE_PWD instead of waiting
                                // for a retry.
                                if (bufForReceiveData[3 + ptrtmp] == 0x06)
                                {
                                    timesForRetry = 3;
                                    flagRetry = false;
                                    return RESULT_STATE.SUCCESS;
                                }
                                else
                                {
                                    flagTransmitting = false;
                                    return RESULT_STATE.ILLEAGE_PWD;
                                }
                            }
                            break;
                    }
                }
            }
            return RESULT_STATE.ILLEAGE_HANDSHAKE;

        }

        /// <summary>
        /// Reads the four blocks 0x03E0..0x03F8 one request at a time, decodes serial number, jump
        /// value and insert text into bufForData, then sends the read finish command. It returns
        /// true only when the finish reply carries 0x06; a timeout ends the loop with false.
        /// </summary>
        bool readInfo1()
        {
            // buf11 and buf12 hold the first and second 8-byte halves of a 16-byte field, because
            // each field spans two consecutive blocks.
            byte[] buf11 = new byte[8];
            byte[] buf12 = new byte[8];
            while (flagTransmitting)
            lock (syncObj)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        case STATE.STATE_READ1:
                            //发读频指令，读取频道信息0x00-0x7c/文件名

                            Composition_Package(read_cmd2);
                            // Sends read_cmd2 with the current address already patched into bytes
                            // 4 and 5 (8 bytes with checksum).
                            sp.Write(send_data_package, 0, read_cmd2.Length + 1);
                            state = STATE.STATE_READ2;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_READ2:
                            // A reply is used once it has 15 + read_cmd_total_len bytes. Its 8
                            // data bytes start at read_cmd_total_len + 7, so at index 14 in the
                            // first layout or 7 in the second.
                            if (sp.BytesToRead >= (15 + read_cmd_total_len))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                //处理文件名/插入字
                                if (eepAddr1 < 0x0400)
                                {
                                    // Blocks 0x03E0 and 0x03E8 together give the serial number (8
                                    // + up to 4 bytes). The jump value is byte 5 of the 0x03E8
                                    // block.
                                    if (eepAddr1 == 0x03E0)
                                    {
                                        for (int i = read_cmd_total_len; i < 8 + read_cmd_total_len; i++)
                                        {
                                            buf11[i - read_cmd_total_len] = bufForReceiveData[i + 7];
                                        }
                                    }

                                    if (eepAddr1 == 0x03E8)
                                    {
                                        for (int i = read_cmd_total_len; i < 8 + read_cmd_total_len; i++)
                                        {
                                            buf12[i - read_cmd_total_len] = bufForReceiveData[i + 7];
                                        }
                                        explainRadioInfo(buf11, buf12);
                                        bufForData.JmpFreq = bufForReceiveData[(read_cmd_total_len + 7 + 5)];
                                    }
                                    // Blocks 0x03F0 and 0x03F8 give the 16-byte insert text,
                                    // decoded only once the second half has arrived.
                                    if (eepAddr1 == 0x03F0)
                                    {
                                        for (int i = read_cmd_total_len; i < 8 + read_cmd_total_len; i++)
                                        {
                                            buf11[i - read_cmd_total_len] = bufForReceiveData[i + 7];
                                        }
                                    }
                                    else if (eepAddr1 == 0x03F8)
                                    {
                                        for (int i = read_cmd_total_len; i < 8 + read_cmd_total_len; i++)
                                        {
                                            buf12[i - read_cmd_total_len] = bufForReceiveData[i + 7];
                                        }
                                        explainInsertData(buf11, buf12);
                                    }
                                }
                                // Moves to the next block and patches its address high byte first;
                                // for example, 0x03E0 + 8 = 0x03E8 gives bytes 0x03 and 0xE8.
                                // After 0x03F8 the finish command follows.
                                if (eepAddr1 < 0x03F8)
                                {
                                    eepAddr1 += 8;
                                    read_cmd2[4] = (byte)(eepAddr1 >> 8);
                                    read_cmd2[5] = (byte)eepAddr1;
                                    state = STATE.STATE_READ1;
                                }
                                else
                                {
                                    state = STATE.STATE_READ3;
                                }
                                //发送下一条读指令或发送结束指令
                                timesForRetry = 3;
                                flagRetry = false;
                            }
                            break;
                        case STATE.STATE_READ3:
                            //读频结束
                            Composition_Package(read_finish_cmd);
                            sp.Write(send_data_package, 0, read_finish_cmd.Length + 1);
                            state = STATE.STATE_READ4;
                            timesForRetry = 3;
                            flagRetry = false;

                            break;
                        case STATE.STATE_READ4:
                            // The finish reply is accepted once it has 4 + read_finish_cmd_len
                            // bytes, and 0x06 must sit at index 3 + read_finish_cmd_len.
                            if (sp.BytesToRead >= (4 + read_finish_cmd_len))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                if (bufForReceiveData[(3 + read_finish_cmd_len)] == 0x06)
                                {
                                    return true;
                                }
                                else
                                {
                                    // On any other value the raw buffer is shown as hex and as
                                    // ASCII. The state stays READ4, so the loop keeps polling
                                    // until the timer clears flagTransmitting after three ticks.
                                    string bufff = ToHexString(bufForReceiveData);
                                    System.Windows.Forms.MessageBox.Show("发送结束读频指令失败" + bufff);
                                    System.Windows.Forms.MessageBox.Show(Encoding.ASCII.GetString(bufForReceiveData));
                                }
                            }
                            break;
                    }
                }
                else
                {
                    flagRetry = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the four blocks 0x03E0..0x03F8 from appData, waiting for 0x06 after each, then
        /// sends the write finish command. It returns true only when the finish reply carries 0x06;
        /// without replies the timer ends the loop and it returns false.
        /// </summary>
        bool writeInfo1()
        {
            while (flagTransmitting)
            lock (syncObj)
            {
                if (flagRetry == false)
                {
                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            // Both source buffers are rebuilt from appData on every block. An
                            // insert text longer than 16 bytes or a serial number longer than 12
                            // throws, which DoIt1 reports as ILLEGAL_DATA.
                            if (eepAddr1 >= 0x03E0 && eepAddr1 < 0x0400)
                            {
                                byte[] buffer1 = setInsertData(appData);
                                byte[] buffer2 = setRadioInfo1(appData);
                                switch (eepAddr1)
                                {
                                    // 0x03E0 carries serial bytes 0..7 in payload indexes 7..14.
                                    case 0x03E0:
                                        //写入文件名
                                        for (int i = 0; i < (8); i++)
                                        {
                                            dat2[i + 4 + 3] = buffer2[i];
                                        }
                                        break;
                                    case 0x03E8:
                                        {
                                            int i;
                                            // 0x03E8 carries serial bytes 8..11 at indexes 7..10.
                                            // The loop leaves i at 4, so the band goes to index 11
                                            // and the jump value to index 12, while 13 and 14 keep
                                            // the 0xFF from dat1.
                                            for (i = 0; i < 4; i++)
                                            {
                                                dat2[i + 4 + 3] = buffer2[i + 8];
                                            }
                                            dat2[7 + i] = (byte)(appData.FrequencyBand);//频段
                                            i++;
                                            dat2[7 + i] = (byte)(appData.JmpFreq);//跳转频率
                                        }
                                        break;
                                    // 0x03F0 and 0x03F8 carry insert-text bytes 0..7 and 8..15.
                                    case 0x03F0:
                                        //写入插入话
                                        for (int i = 0; i < 8; i++)
                                        {
                                            dat2[i + 4 + 3] = buffer1[i];
                                        }
                                        break;
                                    case 0x03F8:
                                        //写入插入话
                                        for (int i = 8; i < 16; i++)
                                        {
                                            dat2[i - 8 + 4 + 3] = buffer1[i];
                                        }
                                        break;
                                }
                            }
                            {
                                // The address is patched for every block, even if eepAddr1 were
                                // outside the four cases and the payload stayed all 0xFF.
                                dat2[4] = (byte)(eepAddr1 >> 8);
                                dat2[5] = (byte)(eepAddr1);
                            }

                            Composition_Package(dat2);
                            sp.Write(send_data_package, 0, dat2.Length + 1);
                            state = STATE.STATE_WRITE2;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE2:
                            // The reply needs 4 + 15 bytes in the first layout (4 in the second),
                            // with 0x06 at index 3 + write_cmd_total_len. Any other value consumes
                            // the bytes and keeps waiting.
                            if (sp.BytesToRead >= (4 + write_cmd_total_len))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                if (bufForReceiveData[(3 + write_cmd_total_len)] == 0x06)
                                {
                                    // After 0x03F0 is acknowledged the address goes to 0x03F8 for
                                    // one more block; after 0x03F8 the finish command follows.
                                    // Restoring dat2 from dat1 first stops one block's payload
                                    // from leaking into the next.
                                    if (eepAddr1 <= 0x03f0)
                                    {
                                        for (int i = 0; i < dat1.Length; i++)
                                        {
                                            dat2[i] = dat1[i];
                                        }
                                        eepAddr1 += 8;
                                        state = STATE.STATE_WRITE1;
                                    }
                                    else
                                    {

                                        state = STATE.STATE_WRITE3;
                                    }

                                    timesForRetry = 3;
                                    flagRetry = false;
                                }
                            }
                            break;
                        case STATE.STATE_WRITE3:
                            //写频结束

                            Composition_Package(write_finish_cmd);
                            sp.Write(send_data_package, 0, write_finish_cmd.Length + 1);
                            state = STATE.STATE_WRITE4;
                            timesForRetry = 3;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE4:
                            // On 0x06 the loop flag is cleared before returning, so the timer's
                            // later ticks find no loop to stop.
                            if (sp.BytesToRead >= (4 + write_finish_cmd_len))
                            {
                                sp.Read(bufForReceiveData, 0, sp.BytesToRead);
                                if (bufForReceiveData[(3 + write_finish_cmd_len)] == 0x06)
                                {
                                    flagTransmitting = false;
                                    return true;
                                }
                                else
                                {
                                    string bufff = ToHexString(bufForReceiveData);
                                    System.Windows.Forms.MessageBox.Show("发送结束写频指令失败" + bufff);
                                    System.Windows.Forms.MessageBox.Show(Encoding.ASCII.GetString(bufForReceiveData));
                                    // The state stays WRITE4 after a bad finish reply, so the loop
                                    // waits for more bytes until the timer clears
                                    // flagTransmitting.
                                    state = STATE.STATE_WRITE4;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    flagRetry = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the insert text from two 8-byte halves, each copied only while its bytes are
        /// printable ASCII (32..126). For example, data1 "ABCDEFGH" with data2 starting 0x00 gives
        /// i = 8 and the text "ABCDEFGH".
        /// </summary>
        private void explainInsertData(byte[] data1, byte[] data2)
        {
            int i;
            string str = "";
            byte[] tmp = new byte[16];
            ASCIIEncoding encoder = new ASCIIEncoding();

            //电台插入话
            for (i = 0; i < 8; i++)
            {
                if ((data1[i] < 32) || (data1[i] > 126))
                {
                    tmp[i] = 0x00;
                    break;
                }
                tmp[i] = data1[i];
            }
            for (i = 8; i < 16; i++)
            {
                if ((data2[i - 8] < 32) || (data2[i - 8] > 126))
                {
                    break;
                }
                tmp[i] = 0x00;
                tmp[i] = data2[i - 8];
            }
            // i is where the second loop stopped, at least 8, so the string always spans the whole
            // first half, and NULs left there by a short first part are removed only when they are
            // trailing.
            if (i > 0)
            {
                str = encoder.GetString(tmp, 0, i).TrimEnd((char)0);   //i 是第二段的结束处，第一段较短时中间补的 0 要去掉

            }
            bufForData.Embeddedinformation = str;
        }

        /// <summary>
        /// Keeps the leading printable ASCII bytes of the 6-byte field and stops at the first byte
        /// outside 32..126. For example, bytes "ABC" then 0x00 give i = 3 and "ABC"; a
        /// non-printable first byte gives an empty version.
        /// </summary>
        private void explainRadioVersion(byte[] data)
        {
            int i;
            string str = "";
            byte[] tmp = new byte[16];
            ASCIIEncoding encoder = new ASCIIEncoding();

            for (i = 0; i < 6; i++)
            {
                if ((data[i] < 32) || (data[i] > 126))
                {
                    tmp[i] = 0x00;
                    break;
                }
                tmp[i] = data[i];
            }
            if (i > 0)
            {
                str = encoder.GetString(tmp, 0, i);

            }
            bufForData.SoftwareVersion = str;
        }

        /// <summary>
        /// Reads the band at index handshake_cmd_len + 10, the same byte setRadioInfo2 compares,
        /// and stores it only if it is below 4. Otherwise the previous FrequencyBand stays.
        /// </summary>
        private void explainFreqBand(byte[] data)
        {
            if ((data[(handshake_cmd_len + 7 + 3)] >= 0) && (data[(handshake_cmd_len + 7 + 3)] < 4))
            {
                bufForData.FrequencyBand = data[(handshake_cmd_len + 7 + 3)];
            }
        }
        /// <summary>
        /// Stores the byte at fixed index 11 as JmpFreq only when it is below 4; the index is not
        /// shifted by the reply layout.
        /// </summary>
        private void JmpFreq(byte[] data)
        {
            if ((data[(7 + 3 + 1)] >= 0) && (data[(7 + 3 + 1)] < 4))
            {
                bufForData.JmpFreq = data[(7 + 3 + 1)];
            }
        }

        /// <summary>
        /// Builds the serial number from up to 8 printable bytes of data1 and up to 4 of data2
        /// (tmp[8..11]). As in explainInsertData, i ends at 8..12, so the first 8 slots are always
        /// included before trailing NULs are trimmed.
        /// </summary>
        private void explainRadioInfo(byte[] data1, byte[] data2)
        {
            int i;
            string str = "";
            byte[] tmp = new byte[16];
            ASCIIEncoding encoder = new ASCIIEncoding();

            //电台SN
            for (i = 0; i < 8; i++)
            {
                if ((data1[i] < 32) || (data1[i] > 126))
                {
                    break;
                }
                tmp[i] = data1[i];
            }
            //电台型号
            for (i = 8; i < 12; i++)
            {
                if ((data2[i - 8] < 32) || (data2[i - 8] > 126))
                {
                    break;
                }
                tmp[i] = 0x00;
                tmp[i] = data2[i - 8];
            }
            if (i > 0)
            {
                str = encoder.GetString(tmp, 0, i).TrimEnd((char)0);   //同上

            }
            bufForData.SerialNumber = str;
        }

        /// <summary>
        /// Parses the text as a number, scales it by 1,000,000 and stores it little-endian. For
        /// example, "1" becomes 1000000 = 0x000F4240, giving 40 42 0F 00. Text that does not parse
        /// gives FF FF FF FF.
        /// </summary>
        private byte[] caculateFreqForTx(string freq)
        {
            uint tmp = 0;
            byte[] rets = new byte[4];
            try
            {
                double ff_value = double.Parse(freq);
                tmp = (uint)(ff_value * 1000000);
                rets[3] = (byte)(tmp >> 24);
                rets[2] = (byte)(tmp >> 16);
                rets[1] = (byte)(tmp >> 8);
                rets[0] = (byte)tmp;
            }
            catch
            {
                rets[0] = 0xFF;
                rets[1] = 0xFF;
                rets[2] = 0xFF;
                rets[3] = 0xFF;
            }
            return rets;
        }

        private byte[] caculateSubAudio(string strDat)
        {
            int bit1, bit2, bit3, tmp;
            ushort tmpBit;
            byte bit_0, bit_1, bit_2, bit_3;
            byte[] ret = new byte[2];
            // Coded form "D" plus three digits plus a letter: the digits are packed from bit 8
            // down. For example, "D023N" gives tmp 0x023, ret[0] 0x23 and ret[1] 0x80; any last
            // letter other than N sets 0xC0 instead.
            if ((strDat[0] == 'D') && (strDat.Length == 5))
            {
                bit1 = Int32.Parse(strDat[1].ToString());
                bit2 = Int32.Parse(strDat[2].ToString());
                bit3 = Int32.Parse(strDat[3].ToString());
                tmp = ((bit1 << 8) | (bit2 << 4) | bit3);
                if (strDat[4] == 'N')
                {
                    ret[1] = (byte)((tmp >> 8) | 0x80);
                    ret[0] = (byte)(tmp);
                }
                else
                {
                    ret[1] = (byte)((tmp >> 8) | 0xC0);
                    ret[0] = (byte)(tmp);
                }
            }
            else
            {
                // Any of the three off spellings gives FF FF.
                if ((strDat == "OFF") || (strDat == "Off") || (strDat == "关"))
                {
                    ret[0] = 0xFF;
                    ret[1] = 0xFF;
                }
                else
                {
                    // Numeric form: the character before the last digit (the decimal point) is
                    // removed, and the number is stored as four BCD digits. For example, "88.5"
                    // becomes "885", so ret[0] is 0x85 and ret[1] is 0x08.
                    int pt = strDat.Length - 2;
                    strDat = strDat.Remove(pt, 1);
                    tmpBit = ushort.Parse(strDat);
                    bit_0 = (byte)(tmpBit % 10);
                    bit_1 = (byte)((tmpBit % 100) / 10);
                    bit_2 = (byte)((tmpBit % 1000) / 100);
                    bit_3 = (byte)((tmpBit) / 1000);
                    ret[0] = (byte)((bit_1 << 4) | (bit_0));
                    ret[1] = (byte)((bit_3 << 4) | (bit_2));
                }
            }

            return ret;
        }

        /// <summary>
        /// Fills payload indexes 7..14 of a 15-byte frame like dat1 with system settings. VoxDelay
        /// is stored plus one.
        /// </summary>
        private void loadSystemData1(byte[] buffer, DataSystemInfo data)
        {
            buffer[7] = (byte)data.ToT;
            buffer[8] = (byte)data.TOTAlarm;
            buffer[9] = (byte)data.TOTKeyAgain;
            buffer[10] = (byte)data.ToTResume;
            buffer[11] = (byte)data.Sql;
            buffer[12] = (byte)data.VoxLv;
            buffer[13] = (byte)(data.VoxDelay + 1);
            buffer[14] = (byte)data.Save;
        }

        /// <summary>
        /// Beep, Voice and Tail are packed into byte 7 at bits 7, 5 and 0 upward, and Jmp is OR-ed
        /// into byte 8 so bits already set there stay.
        /// </summary>
        private void loadSystemData2(byte[] buffer, DataSystemInfo data)
        {
            buffer[7] = 0x00;
            buffer[7] |= (byte)(data.Beep << 7);
            buffer[7] |= (byte)(data.Voice << 5);
            buffer[7] |= (byte)(data.Tail);
            buffer[7] = 0x00;
            buffer[8] |= (byte)data.Jmp;
        }

        /// <summary>
        /// Only the first two payload bytes carry data; the other six are zeroed.
        /// </summary>
        private void loadSystemData3(byte[] buffer, DataSystemInfo data)
        {
            buffer[7] = (byte)(data.Scanmode);
            buffer[8] = (byte)(data.PriorCh);
            buffer[9] = 0x00;
            buffer[10] = 0x00;
            buffer[11] = 0x00;
            buffer[12] = 0x00;
            buffer[13] = 0x00;
            buffer[14] = 0x00;
        }

        /// <summary>
        /// Short and long press values for three keys fill bytes 7..12, and the last two payload
        /// bytes are set to 0xFF.
        /// </summary>
        private void loadSystemData4(byte[] buffer, DataSystemInfo data)
        {
            buffer[7] = (byte)(data.PF1Short);
            buffer[8] = (byte)(data.PF1Long);
            buffer[9] = (byte)(data.PF2Short);
            buffer[10] = (byte)(data.PF2Long);
            buffer[11] = (byte)(data.PF3Short);
            buffer[12] = (byte)(data.PF3Long);
            buffer[13] = 0xFF;
            buffer[14] = 0xFF;
        }

        /// <summary>
        /// Zeroes the eight payload bytes, then copies the ASCII password from index 7, so a
        /// password shorter than 8 bytes is NUL-padded. One longer than 8 bytes needs a buffer
        /// longer than 15 bytes.
        /// </summary>
        private void loadProgramPwd(byte[] buffer, DataSystemInfo data)
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] tmp = encoder.GetBytes(data.ProgramPwd);
            buffer[7] = 0x00;
            buffer[8] = 0x00;
            buffer[9] = 0x00;
            buffer[10] = 0x00;
            buffer[11] = 0x00;
            buffer[12] = 0x00;
            buffer[13] = 0x00;
            buffer[14] = 0x00;
            //密码
            for (int i = 0; i < tmp.Length; i++)
            {
                buffer[i + 4 + 3] = tmp[i];
            }
        }

        /// <summary>
        /// Three timing values are stored with +1 offsets and the preload time with +5. SideTone
        /// goes to bit 7, RemoteKillType to bit 6 and AutoResponse from bit 4 of byte 11.
        /// </summary>
        private void loadDTMFData1(byte[] buffer, DataDTMF data)
        {
            buffer[7] = (byte)(data.SpeedSendDtmf + 1);
            buffer[8] = (byte)(data.DtmfPreloadTime + 5);
            buffer[9] = (byte)(data.FirstWordTime + 1);
            buffer[10] = (byte)(data.FirstWordDelayTime + 1);
            buffer[11] = 0x00;
            buffer[11] |= (byte)(data.SideTone << 7);
            buffer[11] |= (byte)(data.RemoteKillType << 6);
            buffer[11] |= (byte)(data.AutoResponse << 4);
            buffer[12] = (byte)(data.CallGroupWord);
            buffer[13] = (byte)(data.AutoResetTime);
            buffer[14] = 0xFF;
            return;
        }

        /// <summary>
        /// Byte 0 holds the character count, then one code per character: '0'..'9' map to 0..9,
        /// 'A'..'D' to 10..13, '*' to 0x0E and '#' to 0x0F. Any other character leaves 0xFF. For
        /// example, "12A#" gives 04 01 02 0A 0F followed by 0xFF.
        /// </summary>
        private byte[] setDTMFWord2Hex(string str)
        {
            byte[] buffer = new byte[11] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            buffer[0] = (byte)str.Length;
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] tmp = encoder.GetBytes(str);
            for (int i = 0; i < str.Length; i++)
            {
                if ((tmp[i] >= 0x30) && (tmp[i] <= 0x39))
                {
                    buffer[i + 1] = (byte)(tmp[i] - 0x30);
                }
                else if ((tmp[i] >= 0x41) && (tmp[i] <= 0x44))
                {
                    buffer[i + 1] = (byte)(tmp[i] - 0x37);
                }
                else if (tmp[i] == 0x2A)
                {
                    buffer[i + 1] = 0x0E;
                }
                else if (tmp[i] == 0x23)
                {
                    buffer[i + 1] = 0x0F;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Digits map to 0..9 and every other character to its code minus 0x37 (so 'B' becomes
        /// 0x0B). Unused slots stay 0xFF, so "9B" gives 09 0B followed by fourteen 0xFF.
        /// </summary>
        private byte[] setAutoDialStorage(string str)
        {
            byte[] buffer = new byte[16] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] tmp = encoder.GetBytes(str);
            for (int i = 0; i < str.Length; i++)
            {
                if ((tmp[i] >= 0x30) && (tmp[i] <= 0x39))
                {
                    buffer[i] = (byte)(tmp[i] - 0x30);
                }
                else
                {
                    buffer[i] = (byte)(tmp[i] - 0x37);
                }
            }
            return buffer;
        }

        /// <summary>
        /// The 16-byte result starts zeroed, so a shorter insert text is NUL-padded. writeInfo1
        /// sends bytes 0..7 in block 0x03F0 and 8..15 in block 0x03F8.
        /// </summary>
        private byte[] setInsertData(DataRadioInfo data)
        {
            byte[] buffer = new byte[16];
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] tmp = encoder.GetBytes(data.Embeddedinformation);
            for (int i = 0; i < tmp.Length; i++)
            {
                buffer[i] = tmp[i];
            }
            return buffer;
        }

        /// <summary>
        /// The 12-byte result starts zeroed. writeInfo1 sends bytes 0..7 in block 0x03E0 and bytes
        /// 8..11 in block 0x03E8.
        /// </summary>
        private byte[] setRadioInfo1(DataRadioInfo data)
        {
            byte[] buffer = new byte[12];
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] tmp = encoder.GetBytes(data.SerialNumber);
            for (int i = 0; i < tmp.Length; i++)
            {
                buffer[i] = tmp[i];
            }
            return buffer;
        }

        private void setRadioInfo2(byte[] buffer, DataRadioInfo data)
        {
            // Compares the radio's band byte, at the same index explainFreqBand reads, with the
            // band of the data being written.
            if (buffer[(handshake_cmd_len + 3 + 7)] != (byte)data.FrequencyBand)
            {
                FreqBand = 1;
            }       
        }

        /// <summary>
        /// Frames a command: copies it, sets byte 1 to data.Length - 1 and byte 2 to 0x81, then
        /// appends one XOR checksum byte, so the frame is data.Length + 1 bytes.
        /// </summary>
        private void Composition_Package(byte[] data)
        {
            int len = data.Length + 1;
            byte checksum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                send_data_package[i] = data[i];
            }
            send_data_package[1] = (byte)(len - 2);
            send_data_package[2] = 0x81;
            // The XOR covers indexes 3 through data.Length - 1. For the 12-byte handshake that is
            // bytes 3..11, and the result goes to index 12.
            for (int i = 0; i < (len - 4); i++)
            {
                checksum ^= send_data_package[i + 3];
            }
            send_data_package[len - 1] = checksum;
        }

        /// <summary>
        /// Closes the port only when it is open, so Timer_Elapsed can call this before every port
        /// switch.
        /// </summary>
        private void CloseComPort()
        {
            if (sp.IsOpen == true)
            {
                sp.Close();
            }
        }

        /// <summary>
        /// Opens the named port at 9600 baud, 8 data bits, no parity and one stop bit, with DTR and
        /// RTS raised. An open that throws returns false so the caller can skip that port.
        /// </summary>
        private bool ConfigComPort(string pName)
        {
            sp.PortName = pName;
            sp.BaudRate = 9600;
            sp.DataBits = 8;
            sp.Parity = Parity.None;
            sp.StopBits = StopBits.One;
            sp.WriteBufferSize = 1024;
            sp.ReadBufferSize = 1024;
            sp.DtrEnable = true;
            sp.RtsEnable = true;

            try
            {
                sp.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }




        /// <summary>
        /// Runs every 3 s. A tick that finds flagRetry already set does nothing. Otherwise it uses
        /// up one retry: with retries left it only resends the handshake if still in HANDSHAKE2;
        /// with none left it moves to the next port in HANDSHAKE2 or stops the exchange in any
        /// other state.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            // The port list is fetched on every tick, and pIdx indexes into it, so a list that
            // changes between ticks can shift or skip ports.
            String[] str = SerialPort.GetPortNames();
            lock (syncObj)
            if (flagRetry == false)
            {
                // Holding flagRetry true keeps the read and write loops from sending while this
                // tick decides.
                flagRetry = true;
                if ((--timesForRetry) == 0)
                {
                    if (state == STATE.STATE_HANDSHAKE2)
                    {
                        //在电台开机在进入编程前无法返回数据，切换到下一个端口尝试.

                        CloseComPort();
                        // Ports are tried in list order from pIdx. Once the list is used up,
                        // flagTransmitting is cleared and handShake returns ILLEAGE_HANDSHAKE.
                        if ((pIdx) < str.Length)
                        {
                            // A port that opens gets a fresh count of 3 and a resent handshake,
                            // since the state goes back to HANDSHAKE1.
                            if (ConfigComPort(str[pIdx++]))
                            {
                                timesForRetry = 3;
                                flagRetry = false;
                                state = STATE.STATE_HANDSHAKE1;
                            }
                            else
                            {
                                //打不开（占用或不存在）的端口跳过，马上试下一个
                                timesForRetry = 1;
                                // Setting the count to 1 and clearing flagRetry lets the nested
                                // call, on the same thread and with the lock re-entered, drop the
                                // count to 0 at once and try the next port without waiting for a
                                // tick.
                                flagRetry = false;
                                Timer_Elapsed(sender, e);
                            }
                        }
                        else
                        {
                            flagTransmitting = false;
                        }
                    }
                    else
                    {
                        //超时3次则退出
                        flagTransmitting = false;
                    }
                }
                else
                {
                    // Before the count runs out, the handshake is sent again on the same port;
                    // other states just clear flagRetry and keep waiting.
                    if (state == STATE.STATE_HANDSHAKE2)
                    {
                        //直接发报文重新握手
                        state = STATE.STATE_HANDSHAKE1;
                    }
                    flagRetry = false;
                }
            }
        }
    }
}

/*
 * Holds radio-wide settings as plain properties: timers, squelch, VOX, key mapping, scan and
 * priority options, passwords and thirty-two frequency-measuring codes. Option fields are integer
 * codes whose meaning comes from the comment above each one, and several default to non-zero
 * values, such as squelch 5, tail mode 4 and region 2. Strings default to empty. No setter checks
 * ranges, so callers that write these fields must keep values within the listed options
 * themselves.
 */
using System;

namespace CPS_NoneDisplay.Data
{
  //用于记住系统信息
  public class DataSystemInfo
  {

    //通话计时器 OFF~20min
    private int toT=0;
    /// <summary>
    /// The default of 0 is the OFF end of the range; the value is a code, and no conversion between
    /// code and minutes is made in this class.
    /// </summary>
    public int ToT
    {
      get { return toT; }
      set { toT = value; }
    }

    //总时间报警 OFF~180 S
    private int tOTAlarm=0;
    /// <summary>
    /// TOTAlarm, ToTResume and TOTKeyAgain all start at 0, so a new record has the talk-timer
    /// alarm, resume and re-key options at their lowest code.
    /// </summary>
    public int TOTAlarm
    {
      get { return tOTAlarm; }
      set { tOTAlarm = value; }
    }

    //重设时间 0~180  S
    private int toTResume=0;
    public int ToTResume
    {
      get { return toTResume; }
      set { toTResume = value; }
    }

    // OFF ，ON
    private int tOTKeyAgain=0;
    public int TOTKeyAgain
    {
      get { return tOTKeyAgain; }
      set { tOTKeyAgain = value; }
    }

    //基本静噪 0~5  
    private int sql=5;
    /// <summary>
    /// The default of 5 is the top of the 0 to 5 squelch scale, unlike most fields here, which
    /// start at 0.
    /// </summary>
    public int Sql
    {
      get { return sql; }
      set { sql = value; }
    }

    //JMP长按 0 1 2 ,保留2种，
    private int  jmp=0;
    /// <summary>
    /// Codes 0 to 2 are described for the long press of the JMP key; the default is 0.
    /// </summary>
    public int Jmp
    {
      get { return jmp; }
      set { jmp = value; }
    }

    //模式选择 0OFF 1VOX 2TX
    private int voxLv=0;
    /// <summary>
    /// The field name says level, but the comment describes a mode choice of 0 OFF, 1 VOX and 2 TX,
    /// so the default of 0 leaves VOX off.
    /// </summary>
    public int VoxLv
    {
      get { return voxLv; }
      set { voxLv = value; }
    }

    //语音延时 0.5秒~2秒  0~3
    private int voxDelay=0;
    /// <summary>
    /// Holds an index from 0 to 3, not a time, covering the 0.5 to 2 second span; the default is 0.
    /// </summary>
    public int VoxDelay
    {
      get { return voxDelay; }
      set { voxDelay = value; }
    }

    //省电模式 OFF,On
    private int save=2;
    /// <summary>
    /// Starts at code 2, unlike Beep and Voice, which start at 1.
    /// </summary>
    public int Save
    {
      get { return save; }
      set { save = value; }
    }

    //按键音 OFF,ON
    private int beep=1;
    /// <summary>
    /// Beep, Voice, LowBattAlarm and Emphasis all default to 1, which is ON in their OFF, ON order.
    /// </summary>
    public int Beep
    {
      get { return beep; }
      set { beep = value; }
    }

    //语音提示 OFF,ON
    private int voice=1;
    public int Voice
    {
      get { return voice; }
      set { voice = value; }
    }

    //电量报警 temp
    private int lowBattAlarm=1;
    public int LowBattAlarm
    {
      get { return lowBattAlarm; }
      set { lowBattAlarm = value; }
    }

    //预加重 OFF 和 ON 0 1
    private int emphasis=1;
    public int Emphasis
    {
      get { return emphasis; }
      set { emphasis = value; }
    }

    //尾音消除方式 0,移动台后加FE+FDA；1,前加FE+FDA；移动台前后加；2,不用加；3,本机后加FE+FDA；4,不用加
    private int tail=4;
    /// <summary>
    /// The default of 4 selects the last listed tail option, which, like option 2, adds nothing.
    /// </summary>
    public int Tail
    {
      get { return tail; }
      set { tail = value; }
    }

    //按键配置
    private int pd=0;
    /// <summary>
    /// Pd holds a key-configuration code that starts at 0 and is kept apart from the PF key fields
    /// below.
    /// </summary>
    public int Pd
    {
      get { return pd; }
      set { pd = value; }
    }

    /// <summary>
    /// descript :0x0Ch,以下为一次4bit,only for radiomemory 2byte
    /// </summary>
    private int pF1Short=2;
    /// <summary>
    /// Under the 4-bit note above, each key action code must stay within 0 to 15 to fit the radio
    /// memory layout; the defaults are PF1 short 2, PF1 long 0, PF2 short 1 and PF2 long 5.
    /// </summary>
    public int PF1Short
    {
      get { return pF1Short; }
      set { pF1Short = value; }
    }
    private int pF1Long=0;
    public int PF1Long
    {
      get { return pF1Long; }
      set { pF1Long = value; }
    }
    private int pF2Short=1;
    public int PF2Short
    {
      get { return pF2Short; }
      set { pF2Short = value; }
    }
    private int pF2Long=5;
    public int PF2Long
    {
      get { return pF2Long; }
      set { pF2Long = value; }
    }

    private int pF3Short=0;
    /// <summary>
    /// PF3 short and long presses both start at 0, unlike the PF1 and PF2 defaults.
    /// </summary>
    public int PF3Short
    {
      get { return pF3Short; }
      set { pF3Short = value; }
    }

    private int pF3Long=0;
    public int PF3Long
    {
      get { return pF3Long; }
      set { pF3Long = value; }
    }

    private int scanmode=0;
    /// <summary>
    /// Scanmode, Scanlist and Channellist hold integer codes that each start at 0.
    /// </summary>
    public int Scanmode
    {
      get { return scanmode; }
      set { scanmode = value; }
    }
    private int scanlist=0;
    public int Scanlist
    {
      get { return scanlist; }
      set { scanlist = value; }
    }
    private int channellist=0;
    public int Channellist
    {
      get { return channellist; }
      set { channellist = value; }
    }
    /// <summary>
    /// descript :0x0C,以下为1byte
    /// </summary>
    private int listForScan=0;
    /// <summary>
    /// Falls under the one-byte note above, so its code must fit within 0 to 255.
    /// </summary>
    public int ListForScan
    {
      get { return listForScan; }
      set { listForScan = value; }
    }

    private int chScanPriorType=0;
    /// <summary>
    /// The priority type and the priority channel both start at 0.
    /// </summary>
    public int ChScanPriorType
    {
      get { return chScanPriorType; }
      set { chScanPriorType = value; }
    }

    private int priorCh=0;
    public int PriorCh
    {
      get { return priorCh; }
      set { priorCh = value; }
    }

    //双守 0OFF 1A 2B
    private int flyBcakA=0;
    /// <summary>
    /// Dual watch uses 0 OFF, 1 A and 2 B per the comment; the A and B sides are stored in separate
    /// fields that both default to 0.
    /// </summary>
    public int FlyBcakA
    {
      get { return flyBcakA; }
      set { flyBcakA = value; }
    }

    private int flyBcakB=0;
    public int FlyBcakB
    {
      get { return flyBcakB; }
      set { flyBcakB = value; }
    }
    //扫描暂停关 0~30ms
    private int rxScanReginDelayTime=2;
    /// <summary>
    /// Defaults to 2, inside the 0 to 30 range noted above.
    /// </summary>
    public int RxScanReginDelayTime
    {
      get { return rxScanReginDelayTime; }
      set { rxScanReginDelayTime = value; }
    }

    //传输暂停关 2~180s
    private int txScanReginDelayTime=2;
    /// <summary>
    /// Also defaults to 2, which is the low end of its 2 to 180 second range, so a new record holds
    /// the minimum allowed value.
    /// </summary>
    public int TxScanReginDelayTime
    {
      get { return txScanReginDelayTime; }
      set { txScanReginDelayTime = value; }
    }

    //扫描返回 0mom,1 sec,5sec,10sec,20sec,30sec
    private int ScanReturnType=0;
    /// <summary>
    /// The backing field is named ScanReturnType and the property ScanReturnType1, so callers must
    /// use the name with the suffix; code 0 is the first listed option.
    /// </summary>
    public int ScanReturnType1
    {
      get { return ScanReturnType; }
      set { ScanReturnType = value; }
    }

    //开机信息 max 4 bytes unuse currently
    private string insertInfo="";
    /// <summary>
    /// Limited to 4 bytes per the comment; the setter does not truncate longer text.
    /// </summary>
    public string InsertInfo
    {
      get { return insertInfo; }
      set { insertInfo = value; }
    }

    //编程码 in:UInt32 max:999999!! must 6 bytes
    private string programPwd="";
    /// <summary>
    /// Kept as text; per the comment, the value is a number no larger than 999999 written as six
    /// bytes, a length the setter does not enforce.
    /// </summary>
    public string ProgramPwd
    {
      get { return programPwd; }
      set { programPwd = value; }
    }

    //操作密码
    private string optPwd="";
    /// <summary>
    /// Empty by default like ProgramPwd; no format is checked.
    /// </summary>
    public string OptPwd
    {
      get { return optPwd; }
      set { optPwd = value; }
    }
    //最后写操作时间
    private string last_set_time = "";
    /// <summary>
    /// Stored as a free-form string that stays empty until something assigns it; no date format is
    /// imposed here.
    /// </summary>
    public string Last_set_time
    {
      get { return last_set_time; }
      set { last_set_time = value; }
    }
    // 无线拷贝
    private int wirelessCopy=0;
    /// <summary>
    /// Integer code starting at 0; its set of values is not listed.
    /// </summary>
    public int WirelessCopy
   {
      get { return wirelessCopy; }
      set { wirelessCopy = value; }
    } 


    //fsscan
    //编码1~16频率测量代码
    private string frequency_measuring_code_1_1="";
    /// <summary>
    /// Thirty-two string slots, a _1 and a _2 for each of codes 1 to 16, all empty by default; each
    /// slot is read and written independently.
    /// </summary>
    public string Frequency_measuring_code_1_1
    {
      get { return frequency_measuring_code_1_1; }
      set { frequency_measuring_code_1_1 = value; }
    }
    private string frequency_measuring_code_1_2="";
    public string Frequency_measuring_code_1_2
    {
    
      get { return frequency_measuring_code_1_2; }
      set { frequency_measuring_code_1_2 = value; }
    }
    private string frequency_measuring_code_2_1="";
    public string Frequency_measuring_code_2_1
    {
      get { return frequency_measuring_code_2_1; }
      set { frequency_measuring_code_2_1 = value; }
    }
    private string frequency_measuring_code_2_2="";
    public string Frequency_measuring_code_2_2
    {
      get { return frequency_measuring_code_2_2; }
      set { frequency_measuring_code_2_2 = value; }
    }
    private string frequency_measuring_code_3_1="";
    public string Frequency_measuring_code_3_1
    {
      get { return frequency_measuring_code_3_1; }
      set { frequency_measuring_code_3_1 = value; }
    }
    private string frequency_measuring_code_3_2="";
    public string Frequency_measuring_code_3_2
    {
      get { return frequency_measuring_code_3_2; }
      set { frequency_measuring_code_3_2 = value; }
    }
    private string frequency_measuring_code_4_1="";
    public string Frequency_measuring_code_4_1
    {
      get { return frequency_measuring_code_4_1; }
      set { frequency_measuring_code_4_1 = value; }
    }
    private string frequency_measuring_code_4_2="";
    public string Frequency_measuring_code_4_2
    {
      get { return frequency_measuring_code_4_2; }
      set { frequency_measuring_code_4_2 = value; }
    }
    private string frequency_measuring_code_5_1="";
    public string Frequency_measuring_code_5_1
    {
      get { return frequency_measuring_code_5_1; }
      set { frequency_measuring_code_5_1 = value; }
    }
    private string frequency_measuring_code_5_2="";
    public string Frequency_measuring_code_5_2
    {
      get { return frequency_measuring_code_5_2; }
      set { frequency_measuring_code_5_2 = value; }
    }
    private string frequency_measuring_code_6_1="";
    public string Frequency_measuring_code_6_1
    {
      get { return frequency_measuring_code_6_1; }
      set { frequency_measuring_code_6_1 = value; }
    }
    private string frequency_measuring_code_6_2="";
    public string Frequency_measuring_code_6_2
    {
      get { return frequency_measuring_code_6_2; }
      set { frequency_measuring_code_6_2 = value; }
    }
    private string frequency_measuring_code_7_1="";
    public string Frequency_measuring_code_7_1
    {
      get { return frequency_measuring_code_7_1; }
      set { frequency_measuring_code_7_1 = value; }
    }
    private string frequency_measuring_code_7_2="";
    public string Frequency_measuring_code_7_2
    {
      get { return frequency_measuring_code_7_2; }
      set { frequency_measuring_code_7_2 = value; }
    }
    private string frequency_measuring_code_8_1="";
    public string Frequency_measuring_code_8_1
    {
      get { return frequency_measuring_code_8_1; }
      set { frequency_measuring_code_8_1 = value; }
    }
    private string frequency_measuring_code_8_2="";
    public string Frequency_measuring_code_8_2
    {
      get { return frequency_measuring_code_8_2; }
      set { frequency_measuring_code_8_2 = value; }
    }
    private string frequency_measuring_code_9_1="";
    public string Frequency_measuring_code_9_1
    {
      get { return frequency_measuring_code_9_1; }
      set { frequency_measuring_code_9_1 = value; }
    }
    private string frequency_measuring_code_9_2="";
    public string Frequency_measuring_code_9_2
    {
      get { return frequency_measuring_code_9_2; }
      set { frequency_measuring_code_9_2 = value; }
    }
    private string frequency_measuring_code_10_1="";
    public string Frequency_measuring_code_10_1
    {
      get { return frequency_measuring_code_10_1; }
      set { frequency_measuring_code_10_1 = value; }
    }
    private string frequency_measuring_code_10_2="";
    public string Frequency_measuring_code_10_2
    {
        get { return frequency_measuring_code_10_2; }
        set { frequency_measuring_code_10_2 = value; }
    }
    private string frequency_measuring_code_11_1="";
    public string Frequency_measuring_code_11_1
    {
        get { return frequency_measuring_code_11_1; }
        set { frequency_measuring_code_11_1 = value; }
    }
    private string frequency_measuring_code_11_2="";
    public string Frequency_measuring_code_11_2
    {
        get { return frequency_measuring_code_11_2; }
        set { frequency_measuring_code_11_2 = value; }
    }
    private string frequency_measuring_code_12_1="";
    public string Frequency_measuring_code_12_1
    {
        get { return frequency_measuring_code_12_1; }
        set { frequency_measuring_code_12_1 = value; }
    }
    private string frequency_measuring_code_12_2="";
    public string Frequency_measuring_code_12_2
    {
        get { return frequency_measuring_code_12_2; }
        set { frequency_measuring_code_12_2 = value; }
    }
    private string frequency_measuring_code_13_1="";
    public string Frequency_measuring_code_13_1
    {
        get { return frequency_measuring_code_13_1; }
        set { frequency_measuring_code_13_1 = value; }
    }
    private string frequency_measuring_code_13_2="";
    public string Frequency_measuring_code_13_2
    {
        get { return frequency_measuring_code_13_2; }
        set { frequency_measuring_code_13_2 = value; }
    }
    private string frequency_measuring_code_14_1="";
    public string Frequency_measuring_code_14_1
    {
        get { return frequency_measuring_code_14_1; }
        set { frequency_measuring_code_14_1 = value; }
    }
    private string frequency_measuring_code_14_2="";
    public string Frequency_measuring_code_14_2
    {
        get { return frequency_measuring_code_14_2; }
        set { frequency_measuring_code_14_2 = value; }
    }
    private string frequency_measuring_code_15_1="";
    public string Frequency_measuring_code_15_1
    {
        get { return frequency_measuring_code_15_1; }
        set { frequency_measuring_code_15_1 = value; }
    }
    private string frequency_measuring_code_15_2="";
    public string Frequency_measuring_code_15_2
    {
         get { return frequency_measuring_code_15_2; }
        set { frequency_measuring_code_15_2 = value; }
    }
    private string frequency_measuring_code_16_1="";
    public string Frequency_measuring_code_16_1
    {
      get { return frequency_measuring_code_16_1; }
      set { frequency_measuring_code_16_1 = value; }
    }
    private string frequency_measuring_code_16_2="";
    public string Frequency_measuring_code_16_2
    {
      get { return frequency_measuring_code_16_2; }
      set { frequency_measuring_code_16_2 = value; }
    }


    //会话计时器 0:关 1:开
    private int testjump=0;
    /// <summary>
    /// Despite its name, the comment above describes an on/off timer with 0 off and 1 on; the
    /// default is 0.
    /// </summary>
    public int Testjump
    {
      get { return testjump; }
      set { testjump = value; }
    }
    //0:Off 1:USA 2:China
    private int testmode=2;
    /// <summary>
    /// The default of 2 selects China in the list 0 Off, 1 USA, 2 China.
    /// </summary>
    public int Testmode
    {
      get { return testmode; }
      set { testmode = value; }
    }
    }
}

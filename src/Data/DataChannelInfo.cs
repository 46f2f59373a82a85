/*
 * Per-channel settings record. Its constructor names each new instance from a static counter that
 * all instances share, so a channel's name depends on how many records were created since the
 * counter was last set to 0.
 */
namespace CPS_NoneDisplay.Data
{
   //用于记住通道信息
    public class DataChannelInfo
    {
      /// <summary>
      /// Shared by every instance. DataApplication sets it to 0 before creating its 16 channels so
      /// that they get "1" to "16".
      /// </summary>
      public static int counts = 0;  //为了给通道名称编号，临时处理方法
      /// <summary>
      /// The constructor increments r and w together with counts, but DataApplication resets only
      /// counts.
      /// </summary>
      public static int r=0;
      public static int w=0;
      public DataChannelInfo()
      {
        DataChannelInfo.counts++;
        r++;
        w++;
        // Reads the counter after it has been incremented, so the first instance after a reset is
        // "1", not "0".
        this.ChannelID = DataChannelInfo.counts.ToString();
      }
      //通道名
      private string channelID="";
      public string ChannelID
      {
        get { return channelID;}
        set { channelID = value;}
      }

      //接收频率
      private string rxFreq="";
      public string RxFreq
      {
        get { return rxFreq; }
        set { rxFreq = value; }
      }

      //发射频率
      private string txFreq="";
      public string TxFreq
      {
        get { return txFreq; }
        set { txFreq = value; }
      }

      //接收信令
      private string rxCtsDcs="Off";
      /// <summary>
      /// Both signalling fields default to the text "Off", not to an empty string.
      /// </summary>
      public string RxCtsDcs
      {
        get { return rxCtsDcs; }
        set { rxCtsDcs = value; }
      }


      //发射信令
      private string txCtsDcs="Off";
      public string TxCtsDcs
      {
        get { return txCtsDcs; }
        set { txCtsDcs = value; }
      }

      //发射功率
      private int powerMode=0;
      /// <summary>
      /// Integer code with a default of 0; its setter accepts any int.
      /// </summary>
      public int PowerMode
      {
        get { return powerMode; }
        set { powerMode = value; }
      }

      //带宽 0:窄11K 1:宽25K 2:窄带:6.25K
      private int bandWide=1;
      /// <summary>
      /// The default of 1 selects the wide 25K entry in the code list above.
      /// </summary>
      public int BandWide
      {
        get{return bandWide;}
        set{bandWide=value;}
      }


      //加入扫描
      private int scanAdd=0;
      public int ScanAdd
      {
        get { return scanAdd; }
        set { scanAdd = value; }
      }


      //接收时自动扫描 0:Off 1:On 2:BusyQT/DT  
      private int autoScan=0;
      public int AutoScan
      {
        get{return autoScan;}
        set{autoScan=value;}
      }

      //光域编码
      private int optSignal=0;
      public int OptSignal
      {
        get { return optSignal; }
        set { optSignal = value; }
      }

      //PTT ID
      private int pttID=0;
      public int PttID
      {
        get { return pttID; }
        set { pttID = value; }
      }

      //倒频
      private int cepstrum=0;
      public int Cepstrum
      {
        get { return cepstrum; }
        set { cepstrum = value; }
      }

      //逃逸声 0:OFF 1:subRx 2:subRxTx
      private int escapeNet=0;
      public int EscapeNet
      {
        get { return escapeNet; }
        set { escapeNet = value; }
      }

      //忙闭音 0OFF 1CarrierSqulch
      private int busyLock=0;
      public int BusyLock
      {
        get { return busyLock; }
        set { busyLock = value; }
      }

      //静噪方式 0RX CTSS/DCS 1Carrier/CTS/DCS
      private int squeryMode = 0;
      public int SqueryMode
      {
        get { return squeryMode; }
        set { squeryMode = value; }
      }

      //扰音 0OFF 1压扩
      private int compand=0;
      public int Compand
      {
        get { return compand; }
        set { compand = value; }
      }

      //扰码 0OFF 1ON
      private int scram=0;
      public int Scram
      {
        get { return scram; }
        set { scram = value; }
      }

      //自动呼叫 OFF,ANI,MSG
      private int autoCall=0;
      /// <summary>
      /// Stored as an index into OFF, ANI, MSG, so 0 is OFF.
      /// </summary>
      public int AutoCall
      {
        get { return autoCall; }
        set { autoCall = value; }
      }
      private int jmpFreq=0;
      /// <summary>
      /// DataRadioInfo has a property with the same name, but this one belongs to each channel and
      /// is kept separately.
      /// </summary>
      public int JmpFreq
      {
        get { return jmpFreq; }
        set { jmpFreq = value; }
      }
      private int detected_code = 0;
      /// <summary>
      /// Integer code that starts at 0, like most channel options.
      /// </summary>
      public int Detected_Code
      {
        get { return detected_code; }
        set { detected_code = value; }
      }


    }
}

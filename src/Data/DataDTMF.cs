/*
 * Holds DTMF signalling settings as plain properties. Timing and mode options are integer codes
 * that all default to 0. Dial strings default to empty, except the ID code, which defaults to
 * "123". No setter checks its input.
 */
namespace CPS_NoneDisplay.Data
{
  public class DataDTMF
  {
    //DTMF快速拨号速度 Off， 50 ，100 ，150 ，200 ，250 ，300 ，350 ，400 ，450 ，500 ，550  范围是OFF,50~550,4bit
    private  int speedSendDtmf=0;
    /// <summary>
    /// The twelve listed speeds, OFF plus 50 to 550 in steps of 50, fit in the 4 bits noted above,
    /// which hold up to 16 values.
    /// </summary>
    public int SpeedSendDtmf
    {
      get { return speedSendDtmf; }
      set { speedSendDtmf = value; }
    }
    private  int dtmfPreloadTime=0;
    /// <summary>
    /// No range is stated for this field; it defaults to 0 like the other timing codes.
    /// </summary>
    public int DtmfPreloadTime
    {
      get { return dtmfPreloadTime; }
      set { dtmfPreloadTime = value; }
    }

    //第一个DTMF码  OFF,50~500,Part in 2 byte
    private  int firstWordTime=0;
    public int FirstWordTime
    {
      get { return firstWordTime; }
      set { firstWordTime = value; }
    }

    //第一个前置码 OFF，100 ，200 ，300 ，400 ，500 ，600 ，700 ，800 ， 900 ， 1000 ， 1500  OFF~1500.4bit
    private  int firstWordDelayTime=0;
    /// <summary>
    /// The twelve listed values, OFF and 100 to 1500, also fit in the 4 bits noted above.
    /// </summary>
    public int FirstWordDelayTime
    {
      get { return firstWordDelayTime; }
      set { firstWordDelayTime = value; }
    }

    //DTMF边带  选项OFF， ON OFF/ON,3bit
    private  int sideTone=0;
    public int SideTone
    {
      get { return sideTone; }
      set { sideTone = value; }
    }

    //发送类型关闭  0OFF ,1CW，2DTMF,3BOTH
    private  int remoteKillType=0;
    public int RemoteKillType
    {
      get { return remoteKillType; }
      set { remoteKillType = value; }
    }

    //自动响应  OFF，发送且接收正确，发送 OFF/ACK/KILL/BOTH
    private  int autoResponse=0;
    /// <summary>
    /// Stored as an integer index; the default of 0 is the first entry, OFF.
    /// </summary>
    public int AutoResponse
    {
      get { return autoResponse; }
      set { autoResponse = value; }
    }

    //只有通话组拨号  OFF，ON
    private  int callGroupWord=0;
    public int CallGroupWord
    {
      get { return callGroupWord; }
      set { callGroupWord = value; }
    }

    //自定自动重置时间
    private  int autoResetTime=0;
    public int AutoResetTime
    {
      get { return autoResetTime; }
      set { autoResetTime = value; }
    }

    //ID DTMF
    private  string iDWord="123";
    /// <summary>
    /// This is the only dial string with a non-empty default, "123"; the setter stores any string
    /// without checking that it holds digits.
    /// </summary>
    public string IDWord
    {
      get { return iDWord; }
      set { iDWord = value; }
    }

    //在线 DMTF
    private  string onLineWord="";
    public string OnLineWord
    {
      get { return onLineWord; }
      set { onLineWord = value; }
    }

    //离线DMTF
    private  string offLineWord="";
    public string OffLineWord
    {
      get { return offLineWord; }
      set { offLineWord = value; }
    }

    //遥功DMTF
    private  string remoteKillWord="";
    public string RemoteKillWord
    {
      get { return remoteKillWord; }
      set { remoteKillWord = value; }
    }

    //储存1~8  0~9
    private  string storage1="";
    /// <summary>
    /// Storage1 to Storage8 are eight independent slots with identical getters and setters; the
    /// comment above limits them to digits 0 to 9, but the setters do no filtering.
    /// </summary>
    public string Storage1
    {
      get { return storage1; }
      set { storage1 = value; }
    }
    private  string storage2="";
    public string Storage2
    {
      get { return storage2; }
      set { storage2 = value; }
    }
    private  string storage3="";
    public string Storage3
    {
      get { return storage3; }
      set { storage3 = value; }
    }
    private  string storage4="";
    public string Storage4
    {
    
      get { return storage4; }
      set { storage4 = value; }
    }
    private  string storage5="";
    public string Storage5
    {
      get { return storage5; }
      set { storage5 = value; }
    }
    private  string storage6="";
    public string Storage6
    {
      get { return storage6; }
      set { storage6 = value; }
    }
    private  string storage7="";
    public string Storage7
    {
      get { return storage7; }
      set { storage7 = value; }
    }
    private  string storage8="";
    public string Storage8
    {
      get { return storage8; }
      set { storage8 = value; }
    }
  }
}

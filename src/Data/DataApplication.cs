/*
 * Holds one complete editable radio configuration: sixteen channel records plus a system record, a
 * DTMF record and a radio-info record, all created together in the constructor.
 */
namespace CPS_NoneDisplay.Data
{
  //读入模型数据
  public class DataApplication
  {
    public DataChannelInfo[] dataChannelInfor = null;    //信道数据
    public DataSystemInfo dataSysInfor = null;   //系统设置数据
    public DataDTMF dataDtmf = null;
    public DataRadioInfo dataRadioInfo = null;      //用于记录电台的基本信息  

    public string softWareVersion = "V1.00";           //关于界面的软件版本

    public string model = "CV-M8";       //界面上显示机型和图片配合

    public DataApplication()
    {
      // The shared counter is reset before the array is built, so each new instance numbers its
      // sixteen channels "1" to "16" again.
      DataChannelInfo.counts = 0;
      dataChannelInfor = new DataChannelInfo[16] { new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(),new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(),new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(),new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo(), new DataChannelInfo()};
      dataSysInfor = new DataSystemInfo();
      dataDtmf = new DataDTMF();
      dataRadioInfo = new DataRadioInfo();
    }
    public static ulong[] data03c0 = new ulong[]{ 2714, 7484262, 4934911, 5790020};
  }
}

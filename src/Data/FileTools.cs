/*
 * Loads and stores the application's data as XML through one serializer for DataApplication,
 * shared by every FileTools instance. read deserializes a whole file into a fresh object before
 * touching the caller's object. save writes the caller's object to a stream it neither opens nor
 * closes. Both methods turn any exception into a false return.
 */
using System.IO;
using System.Xml.Serialization;

namespace CPS_NoneDisplay.Data
{
    //数据文件：信道、系统设置、DTMF 和对讲机信息以 XML 保存
    public class FileTools
    {
        private static XmlSerializer serializer = new XmlSerializer(typeof(DataApplication));

        //读取文件到给定的对象，失败时对象不变
        public bool read(string fileName, DataApplication data)
        {
            try
            {
                DataApplication file;
                using (Stream stream = File.OpenRead(fileName))
                {
                    file = (DataApplication)serializer.Deserialize(stream);
                }
                // Copying starts only after the file has been fully deserialized. Only these four
                // sections are taken from the file.
                data.dataChannelInfor = file.dataChannelInfor;
                data.dataSysInfor = file.dataSysInfor;
                data.dataDtmf = file.dataDtmf;
                data.dataRadioInfo = file.dataRadioInfo;
                return true;
            }
            catch
            {
                return false;
            }
        }

        //写入数据，流由调用者关闭
        public bool save(Stream stream, DataApplication data)
        {
            try
            {
                serializer.Serialize(stream, data);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

/*
 * Exercises FileTools in two ways. One test saves a DataApplication to a stream and reads it into
 * a fresh one. The other feeds read a truncated XML file, which it must refuse without replacing
 * the target's parts.
 */
using System.IO;
using CPS_NoneDisplay.Data;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    public class FileToolsTests
    {
        [Fact]
        public void SaveThenReadGivesTheValuesBack()
        {
            DataApplication data = new DataApplication();
            data.dataChannelInfor[1].RxFreq = "438.500";
            data.dataChannelInfor[1].TxFreq = "431.500";
            data.dataChannelInfor[1].PowerMode = 1;
            data.dataSysInfor.Sql = 3;
            data.dataDtmf.IDWord = "456";
            data.dataRadioInfo.SerialNumber = "AB12345678XY";
            string file = Path.GetTempFileName();
            // The using block closes the stream before read opens the same path by name.
            using (Stream stream = File.Create(file))
            {
                Assert.True(new FileTools().save(stream, data));
            }

            DataApplication back = new DataApplication();
            Assert.True(new FileTools().read(file, back));
            // The temp file is deleted before the asserts, so a failing assert does not leave it
            // behind.
            File.Delete(file);
            // ChannelID is never set in this test, yet index 1 must come back as "2".
            Assert.Equal("2", back.dataChannelInfor[1].ChannelID);
            Assert.Equal("438.500", back.dataChannelInfor[1].RxFreq);
            Assert.Equal("431.500", back.dataChannelInfor[1].TxFreq);
            Assert.Equal(1, back.dataChannelInfor[1].PowerMode);
            Assert.Equal(3, back.dataSysInfor.Sql);
            Assert.Equal("456", back.dataDtmf.IDWord);
            Assert.Equal("AB12345678XY", back.dataRadioInfo.SerialNumber);
        }

        [Fact]
        public void AGarbledFileIsRefusedAndTheDataStays()
        {
            string file = Path.GetTempFileName();
            // The XML stops inside Sql with no closing tags, so parsing cannot finish.
            File.WriteAllText(file, "<DataApplication><dataSysInfor><Sql>3");
            DataApplication data = new DataApplication();
            DataSystemInfo sysInfo = data.dataSysInfor;

            Assert.False(new FileTools().read(file, data));
            File.Delete(file);
            // Assert.Same requires the very same dataSysInfor object to remain, not merely equal
            // values.
            Assert.Same(sysInfo, data.dataSysInfor);
        }
    }
}

/*
 * Mirrors the identification data exchanged with the radio, such as model, serial number, software
 * version, band and option data, as plain properties with zero or empty defaults.
 */
namespace CPS_NoneDisplay.Data
{
    public class DataRadioInfo
    {
        //以下对应的是通讯中直接与电台交互的结构

        //可以忽略 ，保存型号
        private int model=0;
        /// <summary>
        /// Emb reads and writes the emb field declared at the end of the class, which is separate
        /// from the Embeddedinformation string.
        /// </summary>
        public int Emb
        {
            get { return emb; }
            set { emb = value; }
        }
        public int Model
        {
            get { return model; }
            set { model = value; }
        }

        //硬件序列号
        private string serialNumber="";
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

      //软件版本号
      private string softwareVersion="";
      public string SoftwareVersion
      {
        get { return softwareVersion; }
        set { softwareVersion = value; }
      }

      //波段
      private int frequencyBand=0;
      public int FrequencyBand
      {
        get { return frequencyBand; }
        set { frequencyBand = value; }
      }

      //选项，若无该项则置为0  只有第一位有用
      private string embeddedinformation="";
      /// <summary>
      /// Kept as a string; per the comment above, only its first position is meaningful, and it is
      /// set to 0 when the option is absent.
      /// </summary>
      public string Embeddedinformation
      {
        get { return embeddedinformation;}
        set { embeddedinformation = value;}
      }

      private int jmpFreq=0;
      public int JmpFreq
      {
        get { return jmpFreq; }
        set { jmpFreq = value; }
      }
      private int emb=0;
    }
}

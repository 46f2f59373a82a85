/*
 * Builds and checks command frames for the radio link: loadData packs a command, a direction and a
 * payload into a framed byte buffer, and check recomputes the same one-byte additive checksum on a
 * received frame and compares it with the stored one.
 */
using System;
using System.Windows.Forms;

namespace CPS_NoneDisplay.Data
{
    class ComProtocol
    {
        //全部数据在通讯前前放一个0xAA,结尾放一个0xBB
        //protocol struct:aa long cmd dir dataPayl1 dataPayl2 .... checkItem bb  checkItem = long+cmd+dir+...
        public static byte CMD_VERSION = 0x01;
        public static byte CMD_GO_WRITEMODE = 0x02;
        public static byte CMD_CH_INFO = 0x03;
        public static byte CMD_SYS_INFO = 0x04;
        public static byte CMD_DTMF_INFO = 0x05;
        public static byte CMD_INSERT_INFO = 0x06;

        public static byte DIR_READ = 0x01;
        public static byte DIR_WRITE = 0x00;
        /// <summary>
        /// The frame is 0xAA, total length (payload length + 6), cmd, dir, payload, checksum, 0xBB,
        /// in a 206-byte buffer; for example, length 2, payload 10h 20h, cmd 3 and dir 1 give
        /// length 8 and checksum 8+3+1+16+32=60 at index 6, with 0xBB at index 7.
        /// </summary>
        public static byte[] loadData(byte cmd, byte dir, byte[] dataPayload,byte length)
        {
          byte[] sendData=new Byte[206];
          byte check=0;
          sendData[0] = 0xAA;
          sendData[1] = (byte)(length + 6);
          sendData[2] = cmd;
          sendData[3] = dir;
          check=(byte)(length + 6 + cmd + dir);
          if (dataPayload != null) 
            for (int i = 0; i < length;i++ )
            {
              sendData[i + 4] = dataPayload[i];
              check += dataPayload[i];
            }
            // Both trailer bytes are placed from the length byte, so with a null payload they
            // still land after the zero-filled payload area.
            sendData[(sendData[1] - 2)] = check;
            sendData[(sendData[1] - 1)] = 0xBB;
            return sendData;
        }

        /// <summary>
        /// Adds the length, cmd, dir and payload bytes modulo 256 and compares the sum with the
        /// byte at length-2; a length of 6 means there is no payload to add.
        /// </summary>
        public static bool check(byte[] data)
        {
          byte cmd=0;
          cmd=(byte)(data[1]+data[2]+data[3]);
          if(data[1]>6)
           for (int i=0;i<(data[1]-6);i++)
           {
             cmd += data[i + 4];
           }
          if (cmd == data[(data[1] - 2)]) return true;
          else return false;
        }
    }
}

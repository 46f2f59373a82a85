using System.IO.Ports;

namespace CPS_NoneDisplay.Data
{
    //与电台通讯的串口
    public class MySerialPort : SerialPort
    {
    }
}

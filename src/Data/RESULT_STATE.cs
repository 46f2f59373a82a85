/*
 * Read/write outcomes; FormProgressBar indexes its messages by this order.
 */
namespace CPS_NoneDisplay.Data
{
    //读写频结果
    public enum RESULT_STATE
    {
        SUCCESS,
        FAIL,
        ILLEAGE_MODEL,
        ILLEGAL_DATA,
        ILLEAGE_HANDSHAKE,
        ILLEAGE_PWD,
        ILLEAGE_FREDBAND
    }
}

using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// 主动上传消息回调: the type of BaseConnect.amc.
    /// </summary>
    public delegate void ActiveUploadMessageCallback(BaseFrame frame);
}

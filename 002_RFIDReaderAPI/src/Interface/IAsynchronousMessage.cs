using RFIDReaderAPI.Models;

namespace RFIDReaderAPI.Interface
{
    /// <summary>
    /// 连接消息回调: a connection reports its state, tags, GPI events and uploads through this.
    /// </summary>
    public interface IAsynchronousMessage
    {
        /// <summary>
        /// 调试信息
        /// </summary>
        void WriteDebugMsg(string msg);
        /// <summary>
        /// 日志
        /// </summary>
        void WriteLog(string msg);
        /// <summary>
        /// 读写器连入（服务器模式）
        /// </summary>
        void PortConnecting(string connID);
        /// <summary>
        /// 读写器断开
        /// </summary>
        void PortClosing(string connID);
        /// <summary>
        /// 实时输出标签
        /// </summary>
        void OutPutTags(Tag_Model tag);
        /// <summary>
        /// 读取结束
        /// </summary>
        void OutPutTagsOver();
        /// <summary>
        /// GPI事件
        /// </summary>
        void GPIControlMsg(GPI_Model gpi_model);
        /// <summary>
        /// 其他上传事件（如天线保护）
        /// </summary>
        void EventUpload(CallBackEnum type, object param);
        /// <summary>
        /// 相机抓拍
        /// </summary>
        void CameraMsg(Camera_Model camera_model);
    }
}

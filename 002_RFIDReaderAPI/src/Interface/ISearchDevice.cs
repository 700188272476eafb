using RFIDReaderAPI.Models;

namespace RFIDReaderAPI.Interface
{
    /// <summary>
    /// 设备搜索回调
    /// </summary>
    public interface ISearchDevice
    {
        /// <summary>
        /// 搜索到的设备
        /// </summary>
        void DeviceInfo(Device_Model model);
        /// <summary>
        /// 调试信息
        /// </summary>
        void DebugMsg(string msg);
    }
}

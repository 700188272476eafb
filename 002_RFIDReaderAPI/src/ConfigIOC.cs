using RFIDReaderAPI.Protocol;
using System.Reflection;

namespace RFIDReaderAPI
{
    /// <summary>
    /// 读写器通用类
    /// </summary>
    public class ConfigIOC
    {
        /// <summary>
        ///  参数配置
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <param name="commandID">命令码</param>
        /// <param name="commandParam">命令参数（完整串）  </param>
        /// <param name="timout">超时时间</param>
        /// <returns>返回读写器返回的完整字符串</returns>
        public string SetParam(string connID, string commandID,
            string commandParam, int timout = 1500)
        {
            // An empty string is returned for any failure: unknown connection, missing frame
            // class, no reply or timeout.
            string _result = "";
            try
            {
                // The frame class is found by name, so commandID must match a Frame_ class suffix;
                // commandParam is passed to its constructor.
                BaseFrame _baseFrame = (BaseFrame)Assembly.GetExecutingAssembly().
                    CreateInstance("RFIDReaderAPI.Protocol.Frame_" + commandID,//创建程序集类的实例
                    false, BindingFlags.CreateInstance, null,
                    new object[] { commandParam }, null, null);
                RFIDReader.DIC_CONNECT[connID].SendSingleFrame(_baseFrame, connID);//发送读写器指令
                // Blocks up to timout milliseconds (1500 by default) for a reply carrying the same
                // command ID.
                BaseFrame _getFrame = RFIDReader.DIC_CONNECT[connID].WaitResponse(commandID, timout);
                if (_getFrame != null)
                {
                    _result = _getFrame.GetReturnData();
                }
            }
            catch { }
            return _result;
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <param name="commandID">命令码</param>
        /// <param name="timout">超时时间</param>
        /// <returns>返回读取值--写入对应文本框</returns>
        public string GetParam(string connID, string commandID, int timout = 1500)
        {
            string _result = ""; ;
            try
            {
                // Unlike SetParam, the frame is built with its parameterless constructor, so no
                // command ID is passed in.
                BaseFrame _baseFrame = (BaseFrame)Assembly.GetExecutingAssembly().
                CreateInstance("RFIDReaderAPI.Protocol.Frame_" + commandID);
                RFIDReader.DIC_CONNECT[connID].SendSingleFrame(_baseFrame, connID);
                BaseFrame _getFrame = RFIDReader.DIC_CONNECT[connID].WaitResponse(commandID, timout);
                if (_getFrame != null)
                {
                    _result = _getFrame.GetReturnData();
                }
            }
            catch { }
            return _result;
        }
    }
}

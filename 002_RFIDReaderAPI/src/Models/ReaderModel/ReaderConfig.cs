/*
 * Holds reader settings as plain objects: antenna ports, per-port power, server/client connection,
 * tag report filters, an extended read area, a result string and a tag match filter. Each is a
 * mutable set of properties over backing fields, and no value is validated. Several types offer
 * clear() to reset their state. ReaderAntPlan, ReadExtendedArea and TagFilter hide their
 * parameterless constructors, so outside code must supply every constructor argument to create
 * them.
 */
using RFIDReaderAPI.MyHelper;
using System.Collections.Generic;

namespace RFIDReaderAPI.Models.ReaderModel
{
    /// <summary>
    /// Keeps the antenna port array by reference. The constructor stores the caller's array without
    /// copying it, so later edits to that array by the caller are seen here.
    /// </summary>
    public class ReaderAntPlan
    {
        #region 属性设置
        private int[] antennaList;
        #endregion
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        private ReaderAntPlan() { }
        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="antennas">天线端口列表</param>
        public ReaderAntPlan(int[] antennas)
        {
            // Null or empty arrays are accepted as they are, because there is no check.
            AntennaList = antennas;
        }
        #endregion

        #region 方法
        /// <summary> 
        /// 清除对象
        /// </summary>
        public void clear()
        {
            // After clear, AntennaList is null, so callers reading it must handle null rather than
            // an empty array.
            AntennaList = null;
        }
        #endregion

        #region 属性Get\Set
        /// <summary> 
        /// 天线端口列表
        /// </summary>
        public int[] AntennaList
        {
            get { return antennaList; }
            set { antennaList = value; }
        }
        #endregion
    }

    /// <summary>
    /// Holds the same per-port power information in two forms, a dictionary and a text string.
    /// Nothing here keeps the two in step: setting one never updates the other.
    /// </summary>
    public class ReaderAntPower
    {
        #region 属性设置

        private Dictionary<int, int> dicPower;
        private string antPowers;
        #endregion
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        public ReaderAntPower() { }
        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="dicPower">天线端口对应功率</param>
        /// <param name="antPowers">天线端口对应功率</param>
        public ReaderAntPower(Dictionary<int, int> dicPower, string antPowers)
        {
            // Both values are stored as given, and the constructor does not check that they
            // describe the same ports and powers.
            DicPower = dicPower;
            AntPowers = antPowers;
        }
        #endregion

        #region 方法
        /// <summary> 
        /// 清除对象
        /// </summary>
        public void clear()
        {
            // Both forms become null, so a cleared object matches a default-constructed one.
            DicPower = null;
            AntPowers = null;
        }
        #endregion

        #region 属性Get\Set
        /// <summary> 
        /// 天线端口对应功率
        /// </summary>
        public Dictionary<int, int> DicPower
        {
            get { return dicPower; }
            set { dicPower = value; }
        }

        /// <summary> 
        /// 天线端口对应功率 例如：1=2200,2=1300,3=1200,4=300 解读：天线端口1对应功率2200,2=1300对应功率1300
        /// </summary>
        public string AntPowers
        {
            get { return antPowers; }
            set { antPowers = value; }
        }

        #endregion
    }

    /// <summary>
    /// Holds the connection mode, address and port. The port is kept as a string and is never
    /// parsed or range-checked here.
    /// </summary>
    public class ReaderServerOrClient
    {
        #region 属性设置

        private eWorkMode workMode;
        private string ip;
        private string port;
        #endregion
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        public ReaderServerOrClient() { }
        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="workMode">工作模式（可设置为服务端/客户端）</param>
        /// <param name="ip">链接IP</param>
        /// <param name="port">链接端口号</param>
        public ReaderServerOrClient(eWorkMode workMode, string ip, string port)
        {
            WorkMode = workMode;
            Ip = ip;
            Port = port;
        }
        #endregion
        #region 方法
        /// <summary> 
        /// 清除对象
        /// </summary>
        public void clear()
        {
            // clear resets the mode to Server and sets Ip and Port to empty strings, not null. The
            // default constructor, by contrast, leaves both strings null, so code must handle both
            // empty and null.
            WorkMode = eWorkMode.Server;
            Ip = "";
            Port = "";
        }
        #endregion

        #region 属性Get\Set
        /// <summary> 
        /// 工作模式（可设置为服务端/客户端）
        /// </summary>
        public eWorkMode WorkMode
        {
            get { return workMode; }
            set { workMode = value; }
        }

        /// <summary> 
        /// 链接IP
        /// </summary>
        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary> 
        /// 链接端口号
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        #endregion
    }

    /// <summary>
    /// Holds two integer filter thresholds with no range checks. Negative or zero values are stored
    /// as given.
    /// </summary>
    public class ReaderTagUpdate
    {
        #region 属性设置

        private int repeatTimeFilter;
        private int rssiFilter;
        #endregion
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        public ReaderTagUpdate() { }
        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="repeatTimeFilter">标签上报重复过滤时间间隔</param>
        /// <param name="rssiFilter">过滤标签信号低于此值的标签</param>
        public ReaderTagUpdate(int repeatTimeFilter, int rssiFilter)
        {
            RepeatTimeFilter = repeatTimeFilter;
            RssiFilter = rssiFilter;
        }
        #endregion
        #region 方法
        /// <summary> 
        /// 清除对象
        /// </summary>
        public void clear()
        {
            // Zero matches the values a default-constructed object starts with.
            RepeatTimeFilter = 0;
            RssiFilter = 0;
        }
        #endregion
        #region 属性Get\Set
        /// <summary>
        /// 标签上报重复过滤时间间隔
        /// </summary>
        public int RepeatTimeFilter
        {
            get { return repeatTimeFilter; }
            set { repeatTimeFilter = value; }
        }

        /// <summary>
        /// 过滤标签信号低于此值的标签
        /// </summary>
        public int RssiFilter
        {
            get { return rssiFilter; }
            set { rssiFilter = value; }
        }
        #endregion
    }

    /// <summary>
    /// Unlike the other types, this one has no clear method. Its constructor writes the fields
    /// directly instead of using the setters, which has the same effect because the setters are
    /// plain.
    /// </summary>
    public class ReadExtendedArea
    {
        #region 属性设置

        private Reader.ReadBank bank;
        private int readStart;
        private int readLen;
        #endregion
        #region 构造方法

        /// <summary> 
        /// 构造方法
        /// </summary>
        private ReadExtendedArea() { }

        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="bank">【读取位区】读取域，设置要读取的区域名称</param>
        /// <param name="readStart">读取域偏移地址</param>
        /// <param name="readLen">读取一个EPC标签的数据长度</param>
        public ReadExtendedArea(Reader.ReadBank bank, int readStart, int readLen)
        {
            this.bank = bank;
            this.readStart = readStart;
            this.readLen = readLen;
        }
        #endregion
        #region 属性Get\Set
        /// <summary> 
        /// 【读取位区】读取域，设置要读取的区域名称
        /// </summary>
        public Reader.ReadBank Bank
        {
            get { return bank; }
            set { bank = value; }
        }

        /// <summary> 
        /// 读取域偏移地址
        /// </summary>
        public int ReadStart
        {
            get { return readStart; }
            set { readStart = value; }
        }

        /// <summary> 
        /// 读取一个EPC标签的数据长度
        /// </summary>
        public int ReadLen
        {
            get { return readLen; }
            set { readLen = value; }
        }
    }
    #endregion

    #region 结果数据

    /// <summary>
    /// Data starts as an empty string, so it is non-null until something assigns null to it.
    /// </summary>
    public class ResultData
    {
        #region 属性设置

        /// <summary> 
        /// 通讯命令（设置读写器参数得到的正常结果）
        /// </summary>
        public string Data = "";
        #endregion
        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        public ResultData() { }
        #endregion
    }
    #endregion

    #region 标签过滤条件

    /// <summary>
    /// Describes which tag data to match: the bank, a start address, a length and the data to
    /// compare.
    /// </summary>
    public class TagFilter
    {
        #region 属性设置

        private Reader.ReadBank _Bank;
        private int tagStart;
        private int tagLen;
        private string data;
        /// <summary>
        /// This public field is the same storage that the UserStart property reads and writes, so
        /// both views always agree. The constructor does not set it, so it stays 0 unless assigned.
        /// </summary>
        public int userStart;
        #endregion

        #region 构造方法
        /// <summary> 
        /// 构造方法
        /// </summary>
        private TagFilter() { }
        /// <summary> 
        /// 构造方法
        /// </summary>
        /// <param name="bank">选择过滤数据库</param>
        /// <param name="tagStart">匹配数据起始地址</param>
        /// <param name="tagLen">匹配数据长度</param>
        /// <param name="data">匹配数据内容(用于EPC过滤，EPC要设为从EPC的某个地址作为起始地址)</param>
        public TagFilter(Reader.ReadBank bank, int tagStart, int tagLen, string data)
        {
            Bank = bank;
            TagStart = tagStart;
            TagLen = tagLen;
            // The constructor sets four of the five values, and UserStart must be set separately
            // when it is needed.
            Data = data;
        }
        #endregion
        #region 属性Get\Set
        /// <summary> 
        /// 选择过滤数据库
        /// </summary>
        public Reader.ReadBank Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }

        /// <summary> 
        /// 匹配数据起始地址
        /// </summary>
        public int TagStart
        {
            get { return tagStart; }
            set { tagStart = value; }
        }

        /// <summary> 
        /// 匹配数据长度
        /// </summary>
        public int TagLen
        {
            get { return tagLen; }
            set { tagLen = value; }
        }

        /// <summary> 
        /// 匹配数据内容(用于EPC过滤，EPC要设为从EPC的某个地址作为起始地址)
        /// </summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary> 
        /// 只在Bank为User时才需要填写
        /// </summary>
        public int UserStart
        {
            get { return userStart; }
            set { userStart = value; }
        }
        #endregion
    }
    #endregion
}

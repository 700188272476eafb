namespace RFIDReaderAPI.Interface
{
    /// <summary>
    /// 条码回调
    /// </summary>
    public interface IAsynBarCodeMessage
    {
        /// <summary>
        /// 输出扫描到的条码
        /// </summary>
        void OutPutBarCode(string barCode);
    }
}

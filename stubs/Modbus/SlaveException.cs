// Replaces an outside Modbus library that is not served here (own code, written from the SDK's calls).
using System;

namespace Modbus
{
    /// <summary>
    /// The slave answered with a Modbus exception reply (function code | 0x80, then one exception code).
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte slaveAddress, byte functionCode, byte slaveExceptionCode)
            : base(string.Format("Function Code: {0}, Exception Code: {1} - {2}",
                functionCode, slaveExceptionCode, Describe(slaveExceptionCode)))
        {
            SlaveAddress = slaveAddress;
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte SlaveAddress { get; private set; }

        /// <summary>The function code of the request (without the 0x80 error bit).</summary>
        public byte FunctionCode { get; private set; }

        public byte SlaveExceptionCode { get; private set; }

        private static string Describe(byte code)
        {
            switch (code)
            {
                case 1: return "Illegal function";
                case 2: return "Illegal data address";
                case 3: return "Illegal data value";
                case 4: return "Slave device failure";
                case 5: return "Acknowledge";
                case 6: return "Slave device busy";
                case 8: return "Memory parity error";
                case 10: return "Gateway path unavailable";
                case 11: return "Gateway target device failed to respond";
                default: return "Unknown exception";
            }
        }
    }
}

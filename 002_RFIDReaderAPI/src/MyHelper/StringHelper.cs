namespace RFIDReaderTool.Helper
{
    /// <summary>
    /// Used by the library under the tool's namespace; internal, so the tool's own types in that
    /// namespace are not met twice.
    /// </summary>
    internal static class StringHelper
    {
        /// <summary>
        /// True for a dotted IPv4 address: four decimal parts, each 0 to 255.
        /// </summary>
        internal static bool IsIP(string ip)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return false;
            }
            string[] parts = ip.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                byte b;
                if (part.Length == 0 || part.Length > 3 || part.Trim('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length > 0
                    || !byte.TryParse(part, out b))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

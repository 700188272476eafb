/*
 * Parses a text file of wireless scan results into a list of WiFiEntityInfo records, one per block
 * that begins with a line containing "Cell". Lines are matched by keyword in a fixed order, and
 * each matched line fills one field from the text after its first ':', or after '=' and '/' for
 * the quality and IE lines. Lines before the first "Cell" line are ignored, and a line that cannot
 * be split as expected is skipped without error.
 */
using RFIDReaderTool.APP.WiFi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RFIDReaderTool.Helper
{
    public class WifiInfoTxtHelper
    {
        public static List<WiFiEntityInfo> ReadWifiInfoTxt(string path)
        {
            List<WiFiEntityInfo> list = new List<WiFiEntityInfo>();
            StreamReader reader = new StreamReader(path, Encoding.Default);

            string lineStr;
            WiFiEntityInfo wif = null;
            while ((lineStr = reader.ReadLine()) != null)
            {
                // Each "Cell" line closes the previous record by adding it to the list; the last
                // record is added after the loop.
                if (lineStr.Contains("Cell"))
                {
                    if (wif != null)
                    {
                        list.Add(wif);
                    }
                    wif = new WiFiEntityInfo();
                    if (lineStr.Contains("Address"))
                    {
                        // The address is taken only when the line has exactly one '-', and it is
                        // everything after it, label included: "Cell 01 - Address: X" stores
                        // "Address: X".
                        string[] addressArr = lineStr.Split('-');
                        if (addressArr.Length == 2)
                        {
                            wif.Address = addressArr[1].Trim().ToString();
                        }
                    }
                }
                if (wif != null)
                {
                    try
                    {
                        // The else-if order decides which field a line fills when it holds more
                        // than one keyword. Only the segment right after the first ':' is kept, so
                        // ESSID:"a:b" stores a once the quotes are trimmed.
                        if (lineStr.Contains("ESSID"))
                        {
                            string[] essidArr = lineStr.Split(':');
                            wif.ESSID = essidArr[1].Trim().TrimStart('\"').TrimEnd('\"').ToString();
                        }
                        else if (lineStr.Contains("Protocol"))
                        {
                            string[] protrcolArr = lineStr.Split(':');
                            wif.Protocol = protrcolArr[1].Trim().ToString();
                        }
                        else if (lineStr.Contains("Mode"))
                        {
                            string[] modeArr = lineStr.Split(':');
                            wif.Mode = modeArr[1].Trim().ToString();
                        }
                        else if (lineStr.Contains("Frequency"))
                        {
                            string[] FrequencyArr = lineStr.Split(':');
                            wif.Frequency = FrequencyArr[1].Trim().ToString();
                        }
                        else if (lineStr.Contains("Encryption key"))
                        {
                            string[] EncryptionKeyrArr = lineStr.Split(':');
                            wif.EncryptionKey = EncryptionKeyrArr[1].Trim().ToString();
                        }
                        else if (lineStr.Contains("Bit Rates"))
                        {
                            string[] bitrateArr = lineStr.Split(':');
                            wif.BitRate = bitrateArr[1].Trim().ToString();
                        }
                        else if (lineStr.Contains("IE"))
                        {
                            // "IE: IEEE 802.11i/WPA2 Version 1" splits on '/' into two parts and
                            // yields "WPA2", while "IE: WPA Version 1" has no '/' and yields its
                            // second word, "WPA". A line with two or more '/' leaves the token
                            // empty.
                            string Wpa_IEStr = "";
                            string[] WPA_IE_Arr = lineStr.Split('/');
                            if (WPA_IE_Arr.Length == 2)
                            {
                                string[] Version_IE_Arr = WPA_IE_Arr[1].Split(' ');
                                Wpa_IEStr = Version_IE_Arr[0];
                            }
                            else if (WPA_IE_Arr.Length == 1)
                            {
                                string[] Version_IE_Arr = WPA_IE_Arr[0].Trim().Split(' ');
                                Wpa_IEStr = Version_IE_Arr[1];
                            }
                            // Once Wpa_IE holds "WPA2", a following "WPA" line in the same cell
                            // makes it "WPA2/WPA".
                            if (wif.Wpa_IE != "")
                            {
                                wif.Wpa_IE = wif.Wpa_IE + "/" + Wpa_IEStr;
                            }
                            else
                            {
                                wif.Wpa_IE = Wpa_IEStr;
                            }
                        }
                        else if (lineStr.Contains("Quality"))
                        {
                            // "Quality=70/70 Signal level=-40 dBm" gives "70" for Quality and
                            // "-40 dBm" for SignalLevel.
                            string[] Quality_Arr = lineStr.Split('=');
                            string[] SignalLevelArr = Quality_Arr[1].Split('/');
                            wif.Quality = SignalLevelArr[0].Trim().ToString();
                            // Quality_Arr[2] is the text after the second '='. A line with fewer
                            // than two '=' throws here and the catch skips the rest of it,
                            // possibly after Quality was already set.
                            wif.SignalLevel = Quality_Arr[2].Trim();
                        }
                    }
                    catch
                    {

                    }

                }
            }
            reader.Close();
            // Adds the final record, which no later "Cell" line would flush; input with no "Cell"
            // line returns an empty list.
            if (wif != null)
            {
                list.Add(wif);
            }
            return list;
        }





    }
}

/*
 * Maps a tag TID, given as a hex string, to a chip model or maker name by testing a chain of
 * prefixes in order and returning the first match. Full-model prefixes are checked first. When
 * none of them fits, the characters at index 3 and 4 are compared against a table of maker codes.
 * Anything left over yields "Unknown". Because the chain stops at the first hit, a narrow prefix
 * must stay above any broader prefix that shares its leading characters.
 */
using System;

namespace RFIDReaderAPI.MyHelper
{
    /// <summary>
    /// Stateless holder for the TID lookup: it has no fields and only the one static method.
    /// </summary>
    public class Helper_ChipType
    {
        /// <summary>
        /// 获取芯片厂商信息
        /// </summary>
        /// <param name="tid">tid</param>
        /// <returns>芯片信息</returns>
        public static string GetChipType(string tid)
        {
            // Default result, kept when the input is null or empty and when no branch below
            // matches.
            string type = "Unknown";
            // Null and empty inputs return before any StartsWith or Substring call. Matching is
            // case-sensitive, so a lowercase TID such as "e2003411..." misses every prefix
            // containing letters. It drops through to the index-3 table, where "03411..." starts
            // with "03" and gives "Alien Technology" rather than "Alien H2".
            if (string.IsNullOrEmpty(tid))
            {
                return type;
            }

            if (tid.StartsWith("FFFFFFFF"))
            {
                // Tested before any maker prefix: a TID whose first eight characters are all F is
                // reported as "LBT".
                type = "LBT";
            }
            else if (tid.StartsWith("E2001093"))
            {
                // Several models appear under more than one prefix: Monza 3 here and again for
                // "E2801104", and also Alien H3, UCODE G2iL, UCODE I2C and UCODE DNA. A returned
                // name therefore does not identify a single prefix.
                type = "Impinj Monza 3";
            }
            else if (tid.StartsWith("E2801104"))
            {
                type = "Impinj Monza 3";
            }
            else if (tid.StartsWith("E2801114"))
            {
                type = "Impinj Monza 4";
            }
            else if (tid.StartsWith("E2801100"))
            {
                type = "Impinj Monza 4D ";
            }
            else if (tid.StartsWith("E280110C"))
            {
                type = "Impinj Monza 4E";
            }
            else if (tid.StartsWith("E2801105"))
            {
                type = "Impinj Monza 4QT";
            }
            else if (tid.StartsWith("E2801130"))
            {
                type = "Impinj Monza 5";
            }
            else if (tid.StartsWith("E2801160"))
            {
                type = "Impinj Monza 6";
            }
            else if (tid.StartsWith("E2801170"))
            {
                // R6-P and R6-A/B differ only in the eighth character, so all eight must be
                // present. A seven-character TID "E280117" fails both tests and ends in the
                // index-3 table as "Impinj", because Substring(3) is "0117".
                type = "Impinj Monza R6-P";
            }
            else if (tid.StartsWith("E2801171"))
            {
                type = "Impinj Monza R6-A/B";
            }
            else if (tid.StartsWith("E2801190"))
            {
                type = "Impinj M750";
            }
            else if (tid.StartsWith("E2801191"))
            {
                type = "Impinj M730";
            }
            else if (tid.StartsWith("E2003411"))
            {
                // Example: "E2003412ABCD..." fails the "E2003411" test and matches "E2003412",
                // returning "Alien H3". Only the prefix is compared, so the remaining characters
                // never affect the answer.
                type = "Alien H2";
            }
            else if (tid.StartsWith("E2003412"))
            {
                type = "Alien H3";
            }
            else if (tid.StartsWith("E2003413"))
            {
                type = "Alien H3";
            }
            else if (tid.StartsWith("E2003414"))
            {
                type = "Alien H4";
            }
            else if (tid.StartsWith("E2003821"))
            {
                type = "Alien H9";
            }
            else if (tid.StartsWith("E2003813"))
            {
                type = "Alien H10";
            }
            else if (tid.StartsWith("E2003811"))
            {
                type = "Alien EC";
            }
            else if (tid.StartsWith("E2006003"))
            {
                type = "NXP G2XM";
            }
            else if (tid.StartsWith("E2006004"))
            {
                type = "NXP G2XL";
            }
            else if (tid.StartsWith("E2006806"))
            {
                type = "NXP Ucode G2iL";
            }
            else if (tid.StartsWith("E2006906"))
            {
                type = "NXP Ucode G2iL";
            }
            else if (tid.StartsWith("E2006B06"))
            {
                type = "NXP Ucode G2iL";
            }
            else if (tid.StartsWith("E2006807"))
            {
                type = "NXP Ucode G2iL+";
            }
            else if (tid.StartsWith("E2006807"))
            {
                type = "NXP Ucode G2iL+";
            }
            else if (tid.StartsWith("E2006907"))
            {
                type = "NXP Ucode G2iL+";
            }
            else if (tid.StartsWith("E2006B07"))
            {
                type = "NXP Ucode G2iL+";
            }
            else if (tid.StartsWith("E200680A"))
            {
                type = "NXP UCODE G2iM";
            }
            else if (tid.StartsWith("E200680B"))
            {
                type = "NXP UCODE G2iM+";
            }
            else if (tid.StartsWith("E2806890"))
            {
                type = "NXP UCODE 7";
            }
            else if (tid.StartsWith("E2806891"))
            {
                type = "NXP UCODE 7m";
            }
            else if (tid.StartsWith("E2806D12"))
            {
                type = "NXP UCODE 7xm/7xm+";
            }
            else if (tid.StartsWith("E2806894"))
            {
                type = "NXP UCODE 8";
            }
            else if (tid.StartsWith("E2806994"))
            {
                type = "NXP UCODE 8m";
            }
            else if (tid.StartsWith("E2806995"))
            {
                type = "NXP UCODE 9";
            }
            else if (tid.StartsWith("E200680D"))
            {
                type = "NXP UCODE I2C";
            }
            else if (tid.StartsWith("E200688D"))
            {
                type = "NXP UCODE I2C";
            }
            else if (tid.StartsWith("E2C06892"))
            {
                type = "NXP UCODE DNA";
            }
            else if (tid.StartsWith("E2C06F92"))
            {
                type = "NXP UCODE DNA";
            }
            else if (tid.StartsWith("E200600"))
            {
                // This seven-character prefix catches NXP TIDs that the eight-character "E2006003"
                // and "E2006004" branches did not; for example, "E2006001..." gives plain "NXP".
                // Moving it above those two branches would hide both models.
                type = "NXP";
            }
            else if (tid.StartsWith("E282403B"))
            {
                type = "RFMicron RFM3250";
            }
            else if (tid.StartsWith("E282402D"))
            {
                type = "RFMicron RFM2110";
            }
            else if (tid.StartsWith("E200B001"))
            {
                // The EM entries from here through the "E200B" branch depend on order. "E200B001",
                // "E200B002", "E200B080" and "E200B0C0" must be tested before the five-character
                // "E200B", which would otherwise return "EM 4325" for all of them.
                type = "EM 4324";
            }
            else if (tid.StartsWith("E200B002"))
            {
                type = "EM 4324";
            }
            else if (tid.StartsWith("E280B0A1"))
            {
                type = "EM 4423";
            }
            else if (tid.StartsWith("E200B080"))
            {
                type = "EM 4124";
            }
            else if (tid.StartsWith("E200B0C0"))
            {
                type = "EM 4126";
            }
            else if (tid.StartsWith("E200B"))
            {
                // Catch-all for the remaining "E200B" TIDs; for example, "E200B123..." returns "EM
                // 4325".
                type = "EM 4325";
            }
            else if (tid.StartsWith("E2035101"))
            {
                type = "Johar LTU32";
            }
            else if (tid.StartsWith("E281D011"))
            {
                // Kiloway prefixes form three levels: eight-character model variants, then
                // seven-character families such as "E281D02", then the five-character "E281D".
                // Example: "E281D019..." fails every variant, matches "E281D01" and returns
                // "Kiloway KX2005X". "E281D099..." falls to "E281D" and returns "Kiloway " with
                // its trailing space.
                type = "Kiloway KX2005X-B";
            }
            else if (tid.StartsWith("E281D012"))
            {
                type = "Kiloway KX2005X-S";
            }
            else if (tid.StartsWith("E281D013"))
            {
                type = "Kiloway KX2005X-544";
            }
            else if (tid.StartsWith("E281D014"))
            {
                type = "Kiloway KX2005X-240";
            }
            else if (tid.StartsWith("E281D015"))
            {
                type = "Kiloway KX2005X-BL";
            }
            else if (tid.StartsWith("E281D016"))
            {
                type = "Kiloway KX2005X-BT";
            }
            else if (tid.StartsWith("E281D017"))
            {
                type = "Kiloway KX2005X-BR";
            }
            else if (tid.StartsWith("E281D01"))
            {
                type = "Kiloway KX2005X";
            }
            else if (tid.StartsWith("E281D02"))
            {
                type = "Kiloway KX2005XG";
            }
            else if (tid.StartsWith("E281D03"))
            {
                type = "Kiloway KE2006";
            }
            else if (tid.StartsWith("E281D04"))
            {
                type = "Kiloway KX2006";
            }
            else if (tid.StartsWith("E281D05"))
            {
                type = "Kiloway KX2007";
            }
            else if (tid.StartsWith("E281D"))
            {
                type = "Kiloway ";
            }
            else if (tid.StartsWith("E200FF51"))
            {
                // Last full-prefix test; a TID that reaches the next branch has matched no model
                // entry.
                type = "QStar-6T ";
            }
            else if (tid.Substring(3).StartsWith("01"))
            {
                // Fallback table: Substring(3) drops the first three characters, so StartsWith
                // compares the characters at indices 3 and 4 with a two-digit code. Example:
                // "E2801234..." matches no prefix above, Substring(3) is "01234..." and the result
                // is "Impinj". A non-empty TID shorter than three characters that gets this far
                // makes Substring(3) throw ArgumentOutOfRangeException. Exactly three characters
                // gives an empty string, which matches no code and returns "Unknown".
                type = "Impinj";
            }
            else if (tid.Substring(3).StartsWith("02"))
            {
                type = "Texas Instruments";
            }
            else if (tid.Substring(3).StartsWith("03"))
            {
                type = "Alien Technology";
            }
            else if (tid.Substring(3).StartsWith("04"))
            {
                type = "Intelleflex ";
            }
            else if (tid.Substring(3).StartsWith("05"))
            {
                type = "Atmel";
            }
            else if (tid.Substring(3).StartsWith("06"))
            {
                type = "NXP Semiconductors";
            }
            else if (tid.Substring(3).StartsWith("07"))
            {
                type = "ST Microelectronics";
            }
            else if (tid.Substring(3).StartsWith("08"))
            {
                type = "EP Microelectronics";
            }
            else if (tid.Substring(3).StartsWith("09"))
            {
                type = "Motorola (formerly Symbol Technologies)";
            }
            else if (tid.Substring(3).StartsWith("0A"))
            {
                type = "Sentech Snd Bhd";
            }
            else if (tid.Substring(3).StartsWith("0B"))
            {
                // Reached only when "0B" sits at index 3 but no EM prefix matched earlier. For
                // example, "E280B123..." is neither "E280B0A1" nor an "E200B" TID, so it returns
                // "EM Microelectronics".
                type = "EM Microelectronics";
            }
            else if (tid.Substring(3).StartsWith("0C"))
            {
                type = "Renesas Technology Corp.";
            }
            else if (tid.Substring(3).StartsWith("0D"))
            {
                type = "Mstar";
            }
            else if (tid.Substring(3).StartsWith("0E"))
            {
                type = "Tyco International";
            }
            else if (tid.Substring(3).StartsWith("0F"))
            {
                type = "Quanray Electronics";
            }
            else if (tid.Substring(3).StartsWith("10"))
            {
                type = "Fujitsu";
            }
            else if (tid.Substring(3).StartsWith("11"))
            {
                type = "LSIS";
            }
            else if (tid.Substring(3).StartsWith("12"))
            {
                type = "CAEN RFID srl";
            }
            else if (tid.Substring(3).StartsWith("13"))
            {
                type = "Productivity Engineering GmbH";
            }
            else if (tid.Substring(3).StartsWith("14"))
            {
                type = "Federal Electric Corp.";
            }
            else if (tid.Substring(3).StartsWith("15"))
            {
                type = "ON Semiconductor";
            }
            else if (tid.Substring(3).StartsWith("16"))
            {
                type = "Ramtron";
            }
            else if (tid.Substring(3).StartsWith("17"))
            {
                type = "Tego";
            }
            else if (tid.Substring(3).StartsWith("18"))
            {
                type = "Ceitec S.A.";
            }
            else if (tid.Substring(3).StartsWith("19"))
            {
                type = "CPA Wernher von Braun";
            }
            else if (tid.Substring(3).StartsWith("1A"))
            {
                type = "TransCore";
            }
            else if (tid.Substring(3).StartsWith("1B"))
            {
                type = "Nationz";
            }
            else if (tid.Substring(3).StartsWith("1C"))
            {
                type = "Invengo";
            }
            else if (tid.Substring(3).StartsWith("1D"))
            {
                // TIDs starting "E281D" never get here because the Kiloway branches above catch
                // them. This branch is hit by other TIDs whose indices 3 and 4 read "1D", such as
                // "E201D...".
                type = "Kiloway";
            }
            else if (tid.Substring(3).StartsWith("1E"))
            {
                type = "Longjing Microelectronics Co. Ltd.";
            }
            else if (tid.Substring(3).StartsWith("1F"))
            {
                type = "Chipus Microelectronics";
            }
            else if (tid.Substring(3).StartsWith("20"))
            {
                type = "ORIDAO";
            }
            else if (tid.Substring(3).StartsWith("21"))
            {
                type = "Maintag ";
            }
            else if (tid.Substring(3).StartsWith("22"))
            {
                type = "Yangzhou Daoyuan Microelectronics Co. Ltd";
            }
            else if (tid.Substring(3).StartsWith("23"))
            {
                type = "Gate Elektronik";
            }
            else if (tid.Substring(3).StartsWith("24"))
            {
                // Several returned names, this one included, carry trailing spaces as written, so
                // text comparisons on the result must allow for them.
                type = "RFMicron, Inc.  ";
            }
            else if (tid.Substring(3).StartsWith("25"))
            {
                type = "RST-Invent LLC";
            }
            else if (tid.Substring(3).StartsWith("26"))
            {
                type = "Crystone Technology";
            }
            else if (tid.Substring(3).StartsWith("27"))
            {
                type = "Shanghai Fudan Microelectronics Group";
            }
            else if (tid.Substring(3).StartsWith("28"))
            {
                type = "Farsens";
            }
            else if (tid.Substring(3).StartsWith("29"))
            {
                type = "Giesecke & Devrient GmbH";
            }
            else if (tid.Substring(3).StartsWith("2A"))
            {
                type = "AWID";
            }
            else if (tid.Substring(3).StartsWith("2B"))
            {
                type = "Unitec Semicondutores S/A";
            }
            else if (tid.Substring(3).StartsWith("2C"))
            {
                type = "Q-Free ASA";
            }
            else if (tid.Substring(3).StartsWith("2D"))
            {
                type = "Valid S.A.";
            }
            else if (tid.Substring(3).StartsWith("2E"))
            {
                type = "Fraunhofer IPMS";
            }
            else if (tid.Substring(3).StartsWith("2F"))
            {
                type = "ams AG";
            }
            else if (tid.Substring(3).StartsWith("30"))
            {
                type = "Angstrem JSC";
            }
            else if (tid.Substring(3).StartsWith("31"))
            {
                type = "Honeywell";
            }
            else if (tid.Substring(3).StartsWith("32"))
            {
                type = "Huada Semiconductor Co. Ltd (HDSC)";
            }
            else if (tid.Substring(3).StartsWith("33"))
            {
                type = "Lapis Semiconductor Co., Ltd.";
            }
            else if (tid.Substring(3).StartsWith("34"))
            {
                type = "PJSC Mikron";
            }
            else if (tid.Substring(3).StartsWith("35"))
            {
                type = "Hangzhou Landa Microelectronics Co., Ltd.";
            }
            else if (tid.Substring(3).StartsWith("36"))
            {
                type = "Nanjing NARI Micro-Electronic Technology Co., Ltd.";
            }
            else if (tid.Substring(3).StartsWith("37"))
            {
                type = "Southwest Integrated Circuit Design Co., Ltd.";
            }
            else if (tid.Substring(3).StartsWith("38"))
            {
                type = "Silictec";
            }
            else if (tid.Substring(3).StartsWith("39"))
            {
                type = "Nation RFID";
            }
            else if (tid.Substring(3).StartsWith("3A"))
            {
                type = "Asygn";
            }
            else if (tid.Substring(3).StartsWith("3B"))
            {
                type = "Suzhou HCTech Technology Co., Ltd.";
            }
            else if (tid.Substring(3).StartsWith("3C"))
            {
                // Codes above "3C", and non-hex or lowercase letters at index 3 or 4, match
                // nothing and leave type as "Unknown".
                type = "AXEM Technology";
            }
            // Returns the name assigned by the first matching branch, or "Unknown".
            return type;
        }
    }
}

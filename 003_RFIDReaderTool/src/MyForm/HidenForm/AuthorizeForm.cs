/*
 * Backs a reader settings and authorization form where each button handler sends one Test_Option
 * command to the reader identified by ConnID, and each command's parameters are a string joined
 * with '|', '&' and ','. The reply string is parsed back into controls, and the outcome is shown
 * in a ShowBox or through Program.ShowMessage. A reply beginning with "-" is treated as a failure
 * or as an unsupported command. The band and air-protocol checked lists map item index i to bit i,
 * counted from the right, of a hex mask. GPIDataList and GPODataList must stay index-aligned with
 * the items in cb_GPI and cb_GPO. Authorization checks the login, reads the owner value, builds a
 * license through UserLogin, writes it with Set_0101_32 and then refreshes the status display
 * through AttrInti.
 */
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.Dialog;
using RFIDReaderTool.MyForm.SettingForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.HidenForm
{
    public partial class AuthorizeForm : RFIDReaderTool.MyForm.BaseForm.SubBaseForm
    {
        /// <summary>
        /// Matches any run of characters outside 0-9, A-F and a-f, so a string for which IsMatch
        /// returns false consists only of hex digits.
        /// </summary>
        public const string PATTERN = @"([^A-Fa-f0-9]|\s+?)+";
        /// <summary>
        /// Caller-supplied message sink, stored when the two-argument constructor is used.
        /// </summary>
        private RFIDReaderAPI.Interface.IAsynchronousMessage contextForm;
        public AuthorizeForm()
        {
            // Runs before ConnID is assigned in the two-argument constructor, so ParamsInti and
            // InitText must not send reader commands.
            InitializeComponent();
            ParamsInti();
            InitText();
        }
        public AuthorizeForm(string readerID, RFIDReaderAPI.Interface.IAsynchronousMessage contextForm)
            : this()
        {
            // Every handler passes this ID to Test_Option or Param_Option, so the form only talks
            // to this one reader.
            this.ConnID = readerID;
            this.contextForm = contextForm;
        }
        private void InitText()
        {
            // Replaces the designer's fixed button captions with localized strings from the shared
            // resource manager.
            this.btn_SNGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_bandGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_AirIAGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_WGGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_AntGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_GPIGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_GPOGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_0101_61_Get.myText = this.btn_0101_5F.myText = this.btn_Get_0101_5D.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_RegGet.myText = RFID7206.Resource._RC.GetString("Get");
            this.btn_GPIAdd.myText = RFID7206.Resource._RC.GetString("btn_add");
            this.btn_AddGPO.myText = RFID7206.Resource._RC.GetString("btn_add");

            this.btn_Auth.myText = RFID7206.Resource._RC.GetString("btn_auth");
            this.btn_TempAuth.Text = RFID7206.Resource._RC.GetString("btn_tempAuth");
            this.btn_ClearAuth.Text = RFID7206.Resource._RC.GetString("btn_ClearAuth");

            // Drops the two resource items the designer added, so the register dropdown stays
            // empty until a register query fills it.
            this.cb_jcqAdd.Items.Clear();
        }
        /// <summary>
        /// The list order fixes the bit each protocol occupies in the mask: index 0 is the lowest
        /// bit in btn_AirIAGet and buttonS1.
        /// </summary>
        private List<string> AirIAs = new List<string>() { "ISO18000-6C/EPC C1G2", "ISO18000-6B", "GB/T 29768-2013", "GJB 7383.1-2011" };
        /// <summary>
        /// Rebuilds both checked lists from scratch, with only item 0 checked. AttrInti calls it
        /// again after a successful authorization, so any unsaved selections are lost at that
        /// point.
        /// </summary>
        private void ParamsInti()
        {
            //空中协议
            cb_AirIA.Items.Clear();
            for (int i = 0; i < AirIAs.Count; i++)
            {
                // The second argument records the item's index, which is the same as its bit
                // position in the mask.
                cb_AirIA.Items.Add(new CCBoxItem(AirIAs[i], i));
            }
            this.cb_AirIA.MaxDropDownItems = AirIAs.Count;
            this.cb_AirIA.DisplayMember = "Name";
            // Overrides the ", " separator set by the designer.
            this.cb_AirIA.ValueSeparator = ";";
            this.cb_AirIA.SetItemChecked(0, true);

            //频段选择
            cb_band.Items.Clear();
            // DIC_RANGE is read with keys 0..Count-1, and each key becomes the item at the same
            // index.
            for (int i = 0; i < DIC_RANGE.Count; i++)
            {
                cb_band.Items.Add(new CCBoxItem(DIC_RANGE[i], i));
            }
            this.cb_band.MaxDropDownItems = DIC_RANGE.Count;
            this.cb_band.DisplayMember = "Name";
            this.cb_band.ValueSeparator = ";";
            this.cb_band.SetItemChecked(0, true);
        }

        #region ****************************************事件处理

        private void btn_SNGet_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = TEST_OPTION.Get_0101_33(this.ConnID);
            // An error reply blanks the serial-number box rather than showing the error, so a
            // failed read leaves nothing for authorization to use.
            if (temp.StartsWith("-"))
            {
                temp = "";
            }
            this.txt_SN.Text = temp;
        }

        /// <summary>
        /// Expects an even number of hex digits. Each pair becomes one byte, and the bytes are
        /// decoded with the system default code page. With an odd count, the final two-character
        /// Substring runs past the end and throws ArgumentOutOfRangeException.
        /// </summary>
        public string HexStringToASCII(string hexstring)
        {
            string hexString = hexstring;
            byte[] bytes = new byte[hexString.Length / 2];
            int j = 0;
            for (int k = 0; k < hexString.Length; k += 2)
            {
                bytes[j] = Convert.ToByte(hexString.Substring(k, 2), 16);
                j++;
            }
            string Temp = System.Text.Encoding.Default.GetString(bytes);//获取字符串  
            return Temp;
        }
        /// <summary>
        /// Goes the other way from HexStringToASCII: it encodes the text with the default code page
        /// and writes each byte as lowercase hex followed by a space. For example, "AB" yields "41
        /// 42 ".
        /// </summary>
        public string HexToStr(string mHex)
        {
            string mStrTmp = mHex;
            byte[] buf = Encoding.Default.GetBytes(mStrTmp);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in buf)
                sb.Append(b.ToString("x") + " ");
            return sb.ToString();
        }
        private void btn_0010_09_Set_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = this.txt_SN.Text.Trim();
            if (!string.IsNullOrEmpty(temp))
            {
                // After the spaces are removed, "AB" is sent as "4142", so the reader receives the
                // hex form of the typed characters.
                String m = HexToStr(temp).Replace(" ", "");
                string result = TEST_OPTION.Set_0101_34(this.ConnID, m);
                // Any reply beginning with "0" is shown as "0|OK". Other replies are shown as
                // returned.
                if (result.StartsWith("0"))
                {
                    result = "0|OK";
                }
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
            }
        }

        private void btn_bandGet_My_ButtonClick(object sender, EventArgs e)
        {
            //读取设备已经设置的频率
            string temp = TEST_OPTION.Get_0101_36(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            // The hex reply becomes a binary string, and the character i places from the right
            // sets item i. For example, "5" becomes "101", which checks items 0 and 2 and unchecks
            // item 1. Items at positions past the string's length keep their current state.
            string bit = Convert.ToString(Convert.ToInt32(temp, 16), 2);
            for (int i = 0; i < bit.Length; i++)
            {
                string s = bit.Substring(bit.Length - i - 1, 1);
                if (s.Equals("1"))
                {
                    this.cb_band.SetItemChecked(i, true);
                }
                else {
                    this.cb_band.SetItemChecked(i, false);
                }
            }
        }

        private void btn_bandSet_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = "";
            // Prepending puts item 0 at the rightmost bit. For example, with items 0 and 2 checked
            // out of three, the string is "101".
            for (int i = 0; i < this.cb_band.Items.Count; i++)
            {
                if (cb_band.GetItemChecked(i))
                {
                    temp = "1" + temp;
                }
                else
                {
                    temp = "0" + temp;
                }
            }
            // Continuing the example, "101" parses to 5, which formats as "5" and is then
            // left-padded with zeros to 16 hex digits, giving "0000000000000005".
            temp = String.Format("{0:x}", Convert.ToInt32(temp, 2));
            string strzero = "0000000000000000";
            if (temp.Length != strzero.Length)
            {
                strzero = strzero.Substring(0, strzero.Length - temp.Length);
                temp = strzero + temp;
            }

            string result = TEST_OPTION.Set_0101_35(this.ConnID, temp);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
        }

        private void btn_AirIAGet_My_ButtonClick(object sender, EventArgs e)
        {
            //读取空气界面协议
            string temp = TEST_OPTION.Get_0101_38(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            string bit = Convert.ToString(Convert.ToInt32(temp, 16), 2);
            // Pads the binary form to four bits so each of the four protocols has a position. For
            // example, "9" becomes "1001", and a reply of "1" becomes "0001".
            if (4 - bit.Length > 0)
            {
                string strzero = "0000";
                strzero = strzero.Substring(0, 4 - bit.Length);
                bit = strzero + bit;
            }
            // Position i-1 in the string maps to item 4-i, so the last character controls item 0.
            // With "1001", items 0 and 3 are checked.
            for (int i = 4; i > 0; i--)
            {
                string s = bit.Substring(i - 1, 1);
                if (s.Equals("1"))
                {
                    this.cb_AirIA.SetItemChecked(4 - i, true);
                }
                else {
                    this.cb_AirIA.SetItemChecked(4 - i, false);
                }
            }
        }

        private void buttonS1_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = "";
            for (int i = 0; i < this.cb_AirIA.Items.Count; i++)
            {
                if (cb_AirIA.GetItemChecked(i))
                {
                    temp = "1" + temp;
                }
                else
                {
                    temp = "0" + temp;
                }
            }
            // The mask is sent as at least two hex digits. For example, with only item 0 checked,
            // "0001" gives "1", which is padded to "01".
            temp = String.Format("{0:x}", Convert.ToInt32(temp, 2));
            if (temp.Length == 1)
            {
                temp = "0" + temp;
            }
            string result = TEST_OPTION.Set_0101_37(this.ConnID, temp);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
        }

        private void btn_AntGet_My_ButtonClick(object sender, EventArgs e)
        {
            //ANT
            string temp = TEST_OPTION.Get_0101_3A(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            // The reply is expected as "count|max|min". The second field goes to the max-power box
            // and the third to the min-power box, the same order btn_AntSet_My_ButtonClick sends
            // back.
            string[] s = temp.Split('|');
            this.txt_ANTNum.Text = s[0] ?? "";
            this.txt_MaxPower.Text = s[1] ?? "";
            this.txt_MinPower.Text = s[2] ?? "";
        }

        private void btn_AntSet_My_ButtonClick(object sender, EventArgs e)
        {
            // All three fields are required. They are not checked as numbers before sending.
            if (string.IsNullOrEmpty(this.txt_ANTNum.Text) || string.IsNullOrEmpty(this.txt_MaxPower.Text) || string.IsNullOrEmpty(this.txt_MinPower.Text))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("UdpSetting_Error2")).ShowDialog(this);
                return;
            }
            // Joins the fields in the same order btn_AntGet_My_ButtonClick reads them, for example
            // "4|30|10".
            string temp = this.txt_ANTNum.Text.Trim() + "|" + this.txt_MaxPower.Text.Trim() + "|" + this.txt_MinPower.Text.Trim();
            string result = TEST_OPTION.Set_0101_39(this.ConnID, temp);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
        }

        private void cb_WG_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWGEnabled(this.cb_WG.Checked);
        }

        private void UpdateWGEnabled(bool flag)
        {
            // When called from the CheckedChanged handler, this assignment does not change the
            // value, so the event is not raised again. When called from btn_WGGet it syncs the
            // check box, which then fires the handler once with the same flag.
            this.cb_WG.Checked = flag;
            this.txt_WG0.Enabled = flag;
            this.txt_WG1.Enabled = flag;
        }

        private void btn_WGGet_My_ButtonClick(object sender, EventArgs e)
        {
            //读取韦根
            string temp = TEST_OPTION.Get_0101_40(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            // A reply beginning with "0" means the feature is off on the reader, so the two code
            // boxes are disabled and left as they are.
            if (temp.StartsWith("0"))
            {
                UpdateWGEnabled(false);
                return;
            }
            UpdateWGEnabled(true);
            // An enabled reply looks like "1|1,1A2B&2,3C4D". Entries beginning with "1" fill
            // txt_WG0 and all other entries fill txt_WG1, and Substring(2) strips the "n," prefix.
            string[] t = temp.Split('|');
            string data = t[1];
            string[] data1 = data.Split('&');
            // With nothing after the '|', the boxes are enabled but keep their previous text.
            if (string.IsNullOrEmpty(data1[0]))
            { return; }
            for (int i = 0; i < data1.Length; i++)
            {
                if (data1[i].StartsWith("1"))
                {
                    txt_WG0.Text = data1[i].Substring(2, data1[i].Length - 2);
                }
                else
                {
                    txt_WG1.Text = data1[i].Substring(2, data1[i].Length - 2);
                }
            }
        }

        private void btn_WGSet_My_ButtonClick(object sender, EventArgs e)
        {
            string exprssion = "";
            if (this.cb_WG.Checked)
            {
                exprssion = "1|";
                string w0 = this.txt_WG0.Text.Trim();
                string w1 = this.txt_WG1.Text.Trim();
                // Two identical entries, which includes both being blank, are rejected here.
                if (w0.Equals(w1))
                {
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_WiegandNotsame")).ShowDialog(this);
                    return;
                }
                if (string.IsNullOrEmpty(w0) && string.IsNullOrEmpty(w1))
                {
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_WiegandNotEques")).ShowDialog(this);
                    return;
                }
                // Builds "1|1,w0&2,w1" when both codes are present, "1|1,w0" when only the first
                // is present, and "1|2,w1" when only the second is present. Each code must pass
                // ChekeInput.
                if (!string.IsNullOrEmpty(w0))
                {
                    if (ChekeInput(w0))
                    {
                        exprssion = exprssion + "1," + w0;
                        if (!string.IsNullOrEmpty(w1))
                        {
                            if (ChekeInput(w1))
                            {
                                exprssion = exprssion + "&2," + w1;
                            }
                            else
                            {
                                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_Wiegand1Error")).ShowDialog(this);
                                return;
                            }
                        }
                    }
                    else
                    {
                        new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_Wiegand0Error")).ShowDialog(this);
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(w1))
                {
                    if (ChekeInput(w1))
                    {
                        exprssion = exprssion + "2," + w1;

                    }
                    else
                    {
                        new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_Wiegand1Error")).ShowDialog(this);
                        return;
                    }
                }
            }
            else
            {
                // Clearing the check box sends "0", and the code boxes are ignored.
                exprssion = "0";
            }
            string result = TEST_OPTION.Set_0101_3F(this.ConnID, exprssion);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
        }
        private bool ChekeInput(string str)
        {
            // Accepts exactly four hex digits. For example, "1A2B" passes, while "1A2G" and "1A2"
            // fail.
            if (str.Length == 4 && !Regex.IsMatch(str, PATTERN))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// GPI添加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_GPIAdd_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = this.txt_GPIData.Text.Trim();
            if (string.IsNullOrEmpty(temp))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_DataNotlegal")).ShowDialog(this);
                return;
            }
            if (!ChekeInput(temp))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_DataNotlegal")).ShowDialog(this);
                return;
            }
            // Contains compares strings exactly, so "1a2b" and "1A2B" both get added.
            if (GPIDataList.Count > 0)
            {
                if (GPIDataList.Contains(temp))
                {
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_HaveSameGPI")).ShowDialog(this);
                    return;
                }

            }
            GPIDataList.Add(temp);
            // The new item's index is the list count minus one, which relies on cb_GPI.Items and
            // GPIDataList having the same length. Both are only cleared together, in btn_GPIGet.
            cb_GPI.Items.Add(new CCBoxItem(temp, GPIDataList.Count - 1));
            cb_GPI.SetItemChecked(GPIDataList.Count - 1, true);
        }

        private void btn_GPIGet_My_ButtonClick(object sender, EventArgs e)
        {
            //读取
            string temp = TEST_OPTION.Get_0101_3C(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            string[] t = temp.Split('|');
            cb_GPI.DisplayMember = "Name";
            cb_GPI.ValueSeparator = ";";
            // A leading count of 0 or 255 leaves the current list untouched. A count field that is
            // not numeric throws, because this handler has no catch.
            if (Convert.ToInt32(t[0]) > 0 && Convert.ToInt32(t[0]) != 255)
            {
                // For example, "2|1,1A2B&2,3C4D" replaces the list with "1A2B" and "3C4D", and
                // both are checked.
                string[] data = t[1].Split('&');
                if (data.Length > 0)
                {
                    cb_GPI.Items.Clear();
                    GPIDataList.Clear();

                    for (int i = 0; i < data.Length; i++)
                    {
                        // Keeps only the part after the comma. The reader's own numbering is
                        // discarded and later rebuilt from position by btn_GPISet.
                        string exp = data[i].Split(',')[1];
                        cb_GPI.Items.Add(new CCBoxItem(exp, i));
                        GPIDataList.Add(exp);
                        this.cb_GPI.SetItemChecked(i, true);
                    }

                    cb_GPI.MaxDropDownItems = GPIDataList.Count;
                }
            }
        }

        private void btn_GPISet_My_ButtonClick(object sender, EventArgs e)
        {
            string exprssion = "";
            // The combo text is split on ';', the ValueSeparator set on this box. Numbering
            // restarts at 1 by position, so "1A2B;3C4D" is sent as "2|1,1A2B&2,3C4D".
            string data = cb_GPI.Text.Trim();
            if (string.IsNullOrEmpty(data))
            {
                // An empty selection sends "0", and TrimEnd below leaves that value unchanged.
                exprssion = "0";
            }
            else
            {
                string[] s = data.Split(';');
                exprssion = s.Length + "|";
                for (int i = 0; i < s.Length; i++)
                {
                    exprssion += (i + 1) + "," + s[i] + "&";
                }
            }
            // Removes the '&' left after the last entry.
            exprssion = exprssion.TrimEnd('&');
            string result = TEST_OPTION.Set_0101_3B(this.ConnID, exprssion);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);

        }

        /// <summary>
        /// Same validation and de-duplication as btn_GPIAdd, kept against GPODataList and cb_GPO.
        /// The duplicate message reuses the GPI resource key.
        /// </summary>
        private void btn_AddGPO_My_ButtonClick(object sender, EventArgs e)
        {
            string temp = this.txt_GPOData.Text.Trim();
            if (string.IsNullOrEmpty(temp))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_DataNotlegal")).ShowDialog(this);
                return;
            }
            if (!ChekeInput(temp))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_DataNotlegal")).ShowDialog(this);
                return;
            }
            if (GPODataList.Count > 0)
            {
                if (GPODataList.Contains(temp))
                {
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_HaveSameGPI")).ShowDialog(this);
                    return;
                }
            }
            GPODataList.Add(temp);
            cb_GPO.Items.Add(new CCBoxItem(temp, GPODataList.Count - 1));
            cb_GPO.SetItemChecked(GPODataList.Count - 1, true);
        }
        /// <summary>
        /// Shadow lists of the code strings shown in cb_GPI and cb_GPO, used for duplicate checks
        /// and to index new items.
        /// </summary>
        List<string> GPIDataList = new List<string>();
        List<string> GPODataList = new List<string>();
        /// <summary>
        /// Builds the same "count|n,code&amp;..." format as btn_GPISet_My_ButtonClick, but from
        /// cb_GPO, and sends it with Set_0101_3D.
        /// </summary>
        private void btn_GPOSet_My_ButtonClick(object sender, EventArgs e)
        {
            string exprssion = "";
            string data = cb_GPO.Text.Trim();
            if (string.IsNullOrEmpty(data))
            {
                exprssion = "0";
            }
            else
            {
                string[] s = data.Split(';');
                exprssion = s.Length + "|";
                for (int i = 0; i < s.Length; i++)
                {
                    exprssion += (i + 1) + "," + s[i] + "&";
                }
            }
            exprssion = exprssion.TrimEnd('&');
            string result = TEST_OPTION.Set_0101_3D(this.ConnID, exprssion);
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);

        }

        private void btn_GPOGet_My_ButtonClick(object sender, EventArgs e)
        {
            //读取
            string temp = TEST_OPTION.Get_0101_3E(this.ConnID);
            if (temp.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "读写器不支持此指令").ShowDialog(this);
                return;
            }
            string[] t = temp.Split('|');
            cb_GPO.DisplayMember = "Name";
            cb_GPO.ValueSeparator = ";";
            // Parsed like btn_GPIGet: a count of 0 or 255 keeps the existing list, and any other
            // positive count replaces the list and the dropdown together.
            if (Convert.ToInt32(t[0]) > 0 && Convert.ToInt32(t[0]) != 255)
            {
                string[] data = t[1].Split('&');
                if (data.Length > 0)
                {
                    cb_GPO.Items.Clear();
                    GPODataList.Clear();

                    for (int i = 0; i < data.Length; i++)
                    {
                        string exp = data[i].Split(',')[1];
                        cb_GPO.Items.Add(new CCBoxItem(exp, i));
                        GPODataList.Add(exp);
                        this.cb_GPO.SetItemChecked(i, true);
                    }

                    cb_GPO.MaxDropDownItems = GPODataList.Count;
                }
            }
        }

        private void button2_My_ButtonClick(object sender, EventArgs e)
        {
            // The list is cleared before the items, so if cb_jcqAdd_SelectedIndexChanged fires
            // during Items.Clear it sees an empty list and skips the lookup. A rejected query
            // therefore leaves both the list and the dropdown empty.
            tempjcqList.Clear();
            cb_jcqAdd.Items.Clear();
            string v = this.tb_0101_48_00.Text.Trim();
            string l = this.tb_0101_48_01.Text.Trim();
            if (string.IsNullOrEmpty(v) || string.IsNullOrEmpty(l))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Param_Error")).ShowDialog(this);
                return;
            }
            // Start and length are sent as four-character fields. For example, "10" and "3" become
            // "0010|0003".
            v = v.PadLeft(4, '0');
            l = l.PadLeft(4, '0');
            string param = v + "|" + l;
            string result = TEST_OPTION.Get_0101_48(this.ConnID, param);
            if (result.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
                return;
            }
            int s = Convert.ToInt32(tb_0101_48_00.Text.Trim(), 16);
            int ss = Convert.ToInt32(tb_0101_48_01.Text.Trim(), 16);
            // Lists the addresses from start to start+length-1 in uppercase hex. With start 0x10
            // and length 3, these are "10", "11" and "12", and each one lines up with one reply
            // field.
            for (int i = s; i < (s + ss); i++)
            {
                var item = Convert.ToString(i, 16).ToUpper();
                cb_jcqAdd.Items.Add(item);

            }
            tempjcqList.AddRange(result.Split('|'));
            cb_jcqAdd.MaxDropDownItems = ss;
            // Setting index 0 raises SelectedIndexChanged after tempjcqList has been filled, so
            // the first value is already available when the next line sets it.
            cb_jcqAdd.SelectedIndex = 0;
            this.tb_Value.Text = tempjcqList[0];
        }
        /// <summary>
        /// Holds the reply's '|' fields. Position i is the value for dropdown item i.
        /// </summary>
        List<string> tempjcqList = new List<string>();
        private List<string> datalist = new List<string>();
        private void buttonG1_My_ButtonClick(object sender, EventArgs e)
        {
            // Nothing is sent unless the login check passes.
            if (!LoginForm.CheckLogin(this)) { return; }
            string sn = this.txt_SN.Text.Trim();
            // The serial-number box text and this reader value are the two inputs
            // UserLogin.GetLicense combines into the license. Any exception it throws is shown and
            // stops the process.
            string own = TEST_OPTION.Get_0101_30(this.ConnID);
            string license;
            try { license = UserLogin.GetLicense(sn, own); }
            catch (Exception ex) { new ShowBox(RFID7206.Resource._RC.GetString("msg003"), ex.Message).ShowDialog(this); return; }
            string result = TEST_OPTION.Set_0101_32(this.ConnID, license);
            // Only a reply beginning with "0" changes the form: the authorize button is disabled,
            // temporary authorization is enabled, and the status is reread. Any other reply is not
            // shown to the user.
            if (result.StartsWith("0"))
            {
                this.lb_Auth.Text = "";
                this.btn_Auth.Enabled = false;
                this.btn_TempAuth.Enabled = true;
                AttrInti();
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
            }
        }

        /// <summary>
        /// Resets both checked lists, then refreshes the serial number and the authorization label
        /// from the reader, as the form's Load handler does.
        /// </summary>
        private void AttrInti()
        {
            ParamsInti();
            string flag = TEST_OPTION.Get_0101_31(this.ConnID);
            btn_SNGet_My_ButtonClick(null, null);
            // A status of exactly "0" shows the authorized text and disables btn_Auth. Any other
            // reply, including an error string, shows the unauthorized text in red.
            if (flag.Equals("0"))
            {
                this.lb_Auth.Text = RFID7206.Resource._RC.GetString("Test_Option_Authed");
                this.btn_Auth.Enabled = false;
            }
            else
            {
                this.lb_Auth.Text = RFID7206.Resource._RC.GetString("Test_Option_UNAuthed");
                this.lb_Auth.ForeColor = Color.Red;
            }
        }

        private void btn_TempAuth_My_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The duration is checked for blank input before the login check, so an empty box
                // never triggers a login prompt.
                string time = this.txt_AuthTime.Text.Trim();
                if (string.IsNullOrEmpty(time))
                {
                    new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_TimeNotNull")).ShowDialog(this);
                    return;
                }
                if (!LoginForm.CheckLogin(this)) { return; }
                string SN = this.txt_SN.Text.Trim();
                string own = TEST_OPTION.Get_0101_30(this.ConnID);
                // An error reply for the owner value ends the handler without showing a message.
                if (own.StartsWith("-")) { return; }
                string license = UserLogin.GetLicense(SN, own);
                // The entered number is multiplied by 100 before sending, so "5" is sent as 500.
                // Non-numeric text throws here and is handled by the catch below.
                string result = TEST_OPTION.Set_0101_32(this.ConnID, license, Convert.ToInt32(time) * 100);
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
            }
            catch (Exception)
            {
                // A message is shown and the program keeps running.
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "临时授权失败！").ShowDialog(this);
            }

        }

        #endregion

        /// <summary>
        /// Keeps the box at an integer from 0 to 5. Any other number, or non-numeric text, is
        /// replaced with "0". That replacement raises TextChanged again, but "0" passes, so the
        /// handler stops there.
        /// </summary>
        private void tb_0101_5E_00_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tb_0101_5E_00.Text)) return;
                int a = Convert.ToInt32(this.tb_0101_5E_00.Text);
                if (a > 5 || a < 0)
                {
                    this.tb_0101_5E_00.Text = "0";
                }
            }
            catch (Exception)
            {

                this.tb_0101_5E_00.Text = "0";
            }
        }

        private void btn_0101_5F_My_ButtonClick(object sender, EventArgs e)
        {
            string result = TEST_OPTION.Get_0101_5F(this.ConnID);
            if (result.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
                return;
            }
            // Writing the reply into the box runs the 0-5 check above, so an out-of-range reply is
            // displayed as "0".
            this.tb_0101_5E_00.Text = result;
        }

        private void btn_0101_5E_My_ButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tb_0101_5E_00.Text))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Param_Error")).ShowDialog(this);
                return;
            }
            string result = TEST_OPTION.Set_0101_5E(this.ConnID, this.tb_0101_5E_00.Text);
            // A reply beginning with "1" is reported with the unauthorized message, and a reply
            // beginning with "0" is shown as "0|OK". Anything else is shown as returned.
            if (result.StartsWith("1"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), RFID7206.Resource._RC.GetString("Test_Option_UNAuthed")).ShowDialog(this);
                return;
            }
            else if (result.StartsWith("0"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), "0|OK").ShowDialog(this);
                return;
            }
            new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
        }

        private void btn_0101_61_Get_My_ButtonClick(object sender, EventArgs e)
        {
            string result = TEST_OPTION.Get_0101_61(this.ConnID);
            if (result.StartsWith("-"))
            {
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), result).ShowDialog(this);
                return;
            }
            // The numeric reply is used as an index into the two items of cbo_0101_60_00. An index
            // outside 0-1, or a reply that is not numeric, throws because there is no catch.
            // cbo_0101_60_01 is not updated from the reply.
            this.cbo_0101_60_00.SelectedIndex = Convert.ToInt32(result);
        }

        private void btn_0101_60_Set_My_ButtonClick(object sender, EventArgs e)
        {
            // Sends both selected indexes, for example "1|0". A combo with no selection
            // contributes -1.
            string result = TEST_OPTION.Set_0101_60(this.ConnID, this.cbo_0101_60_00.SelectedIndex + "|" + this.cbo_0101_60_01.SelectedIndex);
            if (result.StartsWith("1"))
            {
                result = "需要授权";
            }
            else if (result.StartsWith("0"))
            {
                result = "0|OK";
            }
            Program.ShowMessage(result, this);
        }

        private void btn_Get_0101_5D_My_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                string result = TEST_OPTION.Get_0101_5D(this.ConnID);
                if (result.StartsWith("-"))
                {
                    Program.ShowMessage(result, this);
                    return;
                }
                string[] temps = result.Split('|');
                // Only a six-field reply is applied. The first two fields are indexes into the
                // two- and three-item combos, and the remaining four are copied as text. Any parse
                // or index error is written to the console and the controls keep whatever was
                // already assigned.
                if (temps.Length > 0 && temps.Length == 6)
                {
                    this.cbo_0101_5C_00.SelectedIndex = Convert.ToInt32(temps[0]);
                    this.cbo_0101_5C_01.SelectedIndex = Convert.ToInt32(temps[1]);
                    this.tb_0101_5C_02.Text = temps[2];
                    this.tb_0101_5C_03.Text = temps[3];
                    this.tb_0101_5C_04.Text = temps[4];
                    this.tb_0101_5C_05.Text = temps[5];

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void btn_Set_0101_5C_My_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The four text fields must be non-empty. They are sent untrimmed, joined after
                // the two combo indexes in the same six-field order btn_Get_0101_5D reads.
                if (string.IsNullOrEmpty(this.tb_0101_5C_02.Text) || string.IsNullOrEmpty(this.tb_0101_5C_03.Text)
                    || string.IsNullOrEmpty(this.tb_0101_5C_04.Text) || string.IsNullOrEmpty(this.tb_0101_5C_05.Text))
                {
                    Program.ShowMessage("参数不能为空", this);
                    return;
                }
                string @params = this.cbo_0101_5C_00.SelectedIndex + "|" + this.cbo_0101_5C_01.SelectedIndex + "|" + this.tb_0101_5C_02.Text + "|"
                    + this.tb_0101_5C_03.Text + "|" + this.tb_0101_5C_04.Text + "|" + this.tb_0101_5C_05.Text;
                Program.ShowMessage(TEST_OPTION.Set_0101_5C(ConnID, @params), this);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void AuthorizeForm_Load(object sender, EventArgs e)
        {
            // Reads the serial number first, so the box is filled before any authorize button can
            // be used, then sets the authorization label the same way AttrInti does.
            btn_SNGet_My_ButtonClick(null, null);
            string flag = TEST_OPTION.Get_0101_31(this.ConnID);
            if (flag.Equals("0"))
            {
                this.lb_Auth.Text = RFID7206.Resource._RC.GetString("Test_Option_Authed");
                this.btn_Auth.Enabled = false;
            }
            else
            {
                this.lb_Auth.Text = RFID7206.Resource._RC.GetString("Test_Option_UNAuthed");
                this.lb_Auth.ForeColor = Color.Red;
            }
        }

        private void cb_jcqAdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tempjcqList.Count > 0)
            {
                // The dropdown index selects the matching reply field. This depends on the reply
                // having at least as many fields as the address range has entries.
                this.tb_Value.Text = tempjcqList[this.cb_jcqAdd.SelectedIndex];
            }
        }

        private void btn_ClearAuth_My_ButtonClick(object sender, EventArgs e)
        {
            // The restore call goes out only after the user confirms with OK.
            if (DialogResult.OK == System.Windows.Forms.MessageBox.Show(RFID7206.Resource._RC.GetString("Main_Show_Question_Restore"),
                RFID7206.Resource._RC.GetString("msg003"), System.Windows.Forms.MessageBoxButtons.OKCancel))
            {
                // Sends the factory-restore request with a fixed hex argument through Param_Option
                // and shows the reply as returned.
                new ShowBox(RFID7206.Resource._RC.GetString("msg003"), this.PARAM_SET.SetReaderRestoreFactory(this.ConnID, "484F4C44")).ShowDialog(this);
            }
        }

        /// <summary>
        /// Both helper objects are created by field initializers, so they exist before the
        /// constructor body and the Load handler run.
        /// </summary>
        private Param_Option PARAM_SET = new Param_Option();
        private Test_Option TEST_OPTION = new Test_Option();

    }
}

/*
 * Shows and edits a reader's IPv6 settings for one connection. On load it reads the reader's
 * network-port parameter string and splits it into numbered "code,value" pairs (96 enable, 97
 * address, 98 mask, 99 gateway, 100 DNS). It puts each value into the radio buttons and text boxes
 * and copies the same pair into the owning ReadSettingForm. Saving either writes new pairs into
 * that form or clears all five to empty strings and closes. Use the two-argument constructor,
 * because loading and saving both dereference readSettingForm.
 */
using RFIDReaderAPI;
using RFIDReaderTool.MyForm.BaseForm;
using RFIDReaderTool.MyForm.SettingForms;
using RFIDReaderTool.MyFormTemplet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDReaderTool.MyForm.SubForm
{
    public class IPv6SettingForm : SubBaseForm
    {
        /// <summary>
        /// Owner form whose ipv6_* string fields receive the "code,value" pairs this dialog reads
        /// or saves.
        /// </summary>
        private ReadSettingForm readSettingForm;
        private IContainer components;
        private GroupBox gb_NowSelectTag;
        private MyControl.ButtonBlue btn_Save_6C;
        private QQTextBoxEx tb_gateway;
        private Label label1;
        private QQTextBoxEx tb_mark;
        private QQTextBoxEx tb_ip;
        private Label label13;
        private Label label12;
        private Label label11;
        private QQTextBoxEx tb_dns;
        private Label label2;
        private RadioButton rad_enableNo;
        private RadioButton rad_enableYes;

        public IPv6SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Connection ID passed to the reader configuration call on load. It stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string ConnID = "";
        public IPv6SettingForm(string connID, ReadSettingForm content):this()
        {
            ConnID = connID;
            readSettingForm = content;
        }

        private void IPv6SettingForm_Load(object sender, EventArgs e)
        {
            // An empty result skips all parsing and leaves the designer defaults. Otherwise the
            // string must split on '|' into exactly four fields. The fourth holds '&'-separated
            // pairs, e.g. "96,1&97,fe80::1" gives the pairs "96,1" and "97,fe80::1".
            string in_config = RFIDReader._ReaderConfig.GetReaderNetworkPortParam(ConnID);
            if (in_config != "")
            {
                string[] parameter = in_config.Split(new char[] { '|' });
                if (parameter.Length == 4)
                {
                    string temp = parameter[3];
                    string[] line = temp.Split(new char[] { '&' });
                    foreach (var v in line)
                    {
                        string[] line1 = v.Split(new char[] { ',' });
                        // Codes other than 96–100 match no case and are ignored.
                        switch (Convert.ToInt32(line1[0]))
                        { 
                            //enabled
                            case 96:
                                if (line1[1] == "1")
                                {
                                    // Checking Yes raises its CheckedChanged handler, which
                                    // enables all four text boxes.
                                    rad_enableYes.Checked = true;
                                }
                                else
                                {
                                    rad_enableNo.Checked = true;
                                }
                                // The stored pair is rebuilt in the same "code,value" form that
                                // the save handler writes.
                                readSettingForm.ipv6_enable = line1[0] + "," + line1[1];
                                break;
                            //IP
                            case 97:
                                tb_ip.Text = line1[1];
                                readSettingForm.ipv6_ip = line1[0] + "," + line1[1];
                                tb_ip.Enabled = true;
                                break;
                            //subnet mask
                            case 98:
                                tb_mark.Text = line1[1];
                                readSettingForm.ipv6_mark = line1[0] + "," + line1[1];
                                tb_mark.Enabled = true;
                                break;
                            //gateway
                            case 99:
                                tb_gateway.Text = line1[1];
                                readSettingForm.ipv6_gateway = line1[0] + "," + line1[1];
                                tb_gateway.Enabled = true;
                                break;
                            //dns
                            case 100:
                                tb_dns.Text = line1[1];
                                readSettingForm.ipv6_dns = line1[0] + "," + line1[1];
                                tb_dns.Enabled = true;
                                break;
                        }
                    }
                    
                }
                else
                {
                    // Any field count other than four disables every input, so the user cannot
                    // enter IPv6 values.
                    Program.ShowMessage("No IP was obtained" , this);
                    rad_enableNo.Checked = true;
                    rad_enableYes.Enabled = false;
                    rad_enableNo.Enabled = false;
                    tb_ip.Enabled = false;
                    tb_mark.Enabled = false;
                    tb_gateway.Enabled = false;
                    tb_dns.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 压缩IPv6地址中连续的0000段
        /// </summary>
        private static string Compress(string ip)
        {
            // Zero groups become '*' so the regex can match whole groups.
            // "2001:0000:0000:0000:0000:0000:0000:0001" becomes "2001:*:*:*:*:*:*:0001", then
            // "2001::0001". The regex needs at least three starred groups between colons, so one
            // or two zero groups are not collapsed and only become "0".
            string tmp = ip.Replace("0000", "*");
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@":\*:\*(:\*)+:");
            tmp = reg.Replace(tmp, "::");
            return tmp.Replace("*", "0");
        }

        private void btn_Save_6C_Click(object sender, EventArgs e)
        {
            if (rad_enableYes.Checked)
            {
                // Only emptiness is checked; the text itself is stored as typed. For example,
                // "fe80::1" becomes ipv6_ip "97,fe80::1". The form stays open after success.
                if (tb_ip.Text == "" || 
                    tb_mark.Text == "" || 
                    tb_gateway.Text == "" || 
                    tb_dns.Text == "")
                {
                    Program.ShowMessage("Missing parameter" , this);
                }
                else
                {
                    readSettingForm.ipv6_enable = "96,1";
                    readSettingForm.ipv6_ip = "97," + tb_ip.Text;
                    readSettingForm.ipv6_mark = "98," + tb_mark.Text;
                    readSettingForm.ipv6_gateway = "99," + tb_gateway.Text;
                    readSettingForm.ipv6_dns = "100," + tb_dns.Text;

                    Program.ShowMessage("OK", this);
                }
            }
            else
            {
                // Empty strings mark IPv6 as disabled in the owner form, and the dialog closes
                // right away.
                readSettingForm.ipv6_enable = "";
                readSettingForm.ipv6_ip = "";
                readSettingForm.ipv6_mark = "";
                readSettingForm.ipv6_gateway = "";
                readSettingForm.ipv6_dns = "";
                this.Close();
            }
        }

        /// <summary>
        /// This handler runs whenever the button's Checked value changes, both on check and on
        /// uncheck.
        /// </summary>
        private void rad_enableYes_CheckedChanged(object sender, EventArgs e)
        {
            tb_ip.Enabled = true;
            tb_mark.Enabled = true;
            tb_gateway.Enabled = true;
            tb_dns.Enabled = true;
        }

        private void rad_enableNo_CheckedChanged(object sender, EventArgs e)
        {
            tb_ip.Enabled = false;
            tb_mark.Enabled = false;
            tb_gateway.Enabled = false;
            tb_dns.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rad_enableNo is set to checked before its handler is attached. That handler does not run
        /// here, so the text boxes keep their default enabled state until a radio button changes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IPv6SettingForm));
            this.gb_NowSelectTag = new GroupBox();
            this.rad_enableNo = new RadioButton();
            this.rad_enableYes = new RadioButton();
            this.tb_dns = new QQTextBoxEx();
            this.label2 = new Label();
            this.tb_gateway = new QQTextBoxEx();
            this.label1 = new Label();
            this.tb_mark = new QQTextBoxEx();
            this.tb_ip = new QQTextBoxEx();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label11 = new Label();
            this.btn_Save_6C = new MyControl.ButtonBlue();
            this.pl_title.SuspendLayout();
            this.gb_NowSelectTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // pl_title
            // 
            resources.ApplyResources(this.pl_title, "pl_title");
            // 
            // lb_FormTitle
            // 
            resources.ApplyResources(this.lb_FormTitle, "lb_FormTitle");
            // 
            // gb_NowSelectTag
            // 
            this.gb_NowSelectTag.BackColor = Color.Transparent;
            this.gb_NowSelectTag.Controls.Add(this.rad_enableNo);
            this.gb_NowSelectTag.Controls.Add(this.rad_enableYes);
            this.gb_NowSelectTag.Controls.Add(this.tb_dns);
            this.gb_NowSelectTag.Controls.Add(this.label2);
            this.gb_NowSelectTag.Controls.Add(this.tb_gateway);
            this.gb_NowSelectTag.Controls.Add(this.label1);
            this.gb_NowSelectTag.Controls.Add(this.tb_mark);
            this.gb_NowSelectTag.Controls.Add(this.tb_ip);
            this.gb_NowSelectTag.Controls.Add(this.label13);
            this.gb_NowSelectTag.Controls.Add(this.label12);
            this.gb_NowSelectTag.Controls.Add(this.label11);
            resources.ApplyResources(this.gb_NowSelectTag, "gb_NowSelectTag");
            this.gb_NowSelectTag.Name = "gb_NowSelectTag";
            this.gb_NowSelectTag.TabStop = false;
            // 
            // rad_enableNo
            // 
            resources.ApplyResources(this.rad_enableNo, "rad_enableNo");
            this.rad_enableNo.Checked = true;
            this.rad_enableNo.Name = "rad_enableNo";
            this.rad_enableNo.TabStop = true;
            this.rad_enableNo.UseVisualStyleBackColor = true;
            this.rad_enableNo.CheckedChanged += new EventHandler(this.rad_enableNo_CheckedChanged);
            // 
            // rad_enableYes
            // 
            resources.ApplyResources(this.rad_enableYes, "rad_enableYes");
            this.rad_enableYes.Name = "rad_enableYes";
            this.rad_enableYes.UseVisualStyleBackColor = true;
            this.rad_enableYes.CheckedChanged += new EventHandler(this.rad_enableYes_CheckedChanged);
            // 
            // tb_dns
            // 
            this.tb_dns.BackColor = Color.Transparent;
            resources.ApplyResources(this.tb_dns, "tb_dns");
            this.tb_dns.Icon = null;
            this.tb_dns.IconIsButton = false;
            this.tb_dns.IsPasswordChat = '\0';
            this.tb_dns.IsSystemPasswordChar = false;
            this.tb_dns.Lines = new string[0];
            this.tb_dns.MaxLength = 32767;
            this.tb_dns.Multiline = false;
            this.tb_dns.Name = "tb_dns";
            this.tb_dns.ReadOnly = false;
            this.tb_dns.ScrollBars = ScrollBars.None;
            this.tb_dns.Tag = "0";
            this.tb_dns.TextAlign = HorizontalAlignment.Left;
            this.tb_dns.WaterColor = Color.DarkGray;
            this.tb_dns.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_dns.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tb_gateway
            // 
            this.tb_gateway.BackColor = Color.Transparent;
            resources.ApplyResources(this.tb_gateway, "tb_gateway");
            this.tb_gateway.Icon = null;
            this.tb_gateway.IconIsButton = false;
            this.tb_gateway.IsPasswordChat = '\0';
            this.tb_gateway.IsSystemPasswordChar = false;
            this.tb_gateway.Lines = new string[0];
            this.tb_gateway.MaxLength = 32767;
            this.tb_gateway.Multiline = false;
            this.tb_gateway.Name = "tb_gateway";
            this.tb_gateway.ReadOnly = false;
            this.tb_gateway.ScrollBars = ScrollBars.None;
            this.tb_gateway.Tag = "0";
            this.tb_gateway.TextAlign = HorizontalAlignment.Left;
            this.tb_gateway.WaterColor = Color.DarkGray;
            this.tb_gateway.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_gateway.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tb_mark
            // 
            this.tb_mark.BackColor = Color.Transparent;
            resources.ApplyResources(this.tb_mark, "tb_mark");
            this.tb_mark.Icon = null;
            this.tb_mark.IconIsButton = false;
            this.tb_mark.IsPasswordChat = '\0';
            this.tb_mark.IsSystemPasswordChar = false;
            this.tb_mark.Lines = new string[0];
            this.tb_mark.MaxLength = 32767;
            this.tb_mark.Multiline = false;
            this.tb_mark.Name = "tb_mark";
            this.tb_mark.ReadOnly = false;
            this.tb_mark.ScrollBars = ScrollBars.None;
            this.tb_mark.TextAlign = HorizontalAlignment.Left;
            this.tb_mark.WaterColor = Color.DarkGray;
            this.tb_mark.WaterText = "00";
            this.tb_mark.WordWrap = true;
            // 
            // tb_ip
            // 
            this.tb_ip.BackColor = Color.Transparent;
            resources.ApplyResources(this.tb_ip, "tb_ip");
            this.tb_ip.Icon = null;
            this.tb_ip.IconIsButton = false;
            this.tb_ip.IsPasswordChat = '\0';
            this.tb_ip.IsSystemPasswordChar = false;
            this.tb_ip.Lines = new string[0];
            this.tb_ip.MaxLength = 32767;
            this.tb_ip.Multiline = false;
            this.tb_ip.Name = "tb_ip";
            this.tb_ip.ReadOnly = false;
            this.tb_ip.ScrollBars = ScrollBars.None;
            this.tb_ip.TextAlign = HorizontalAlignment.Left;
            this.tb_ip.WaterColor = Color.DarkGray;
            this.tb_ip.WaterText = "0000:0000:0000:0000:0000:0000:0000:0000";
            this.tb_ip.WordWrap = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btn_Save_6C
            // 
            this.btn_Save_6C.BackColor = Color.Transparent;
            this.btn_Save_6C.DownImage = (Image)resources.GetObject("btn_Save_6C.DownImage");
            resources.ApplyResources(this.btn_Save_6C, "btn_Save_6C");
            this.btn_Save_6C.ForeColor = Color.White;
            this.btn_Save_6C.IsShowBorder = true;
            this.btn_Save_6C.MoveImage = (Image)resources.GetObject("btn_Save_6C.MoveImage");
            this.btn_Save_6C.Name = "btn_Save_6C";
            this.btn_Save_6C.NormalImage = (Image)resources.GetObject("btn_Save_6C.NormalImage");
            this.btn_Save_6C.Tag = "0";
            this.btn_Save_6C.UseVisualStyleBackColor = false;
            this.btn_Save_6C.Click += new EventHandler(this.btn_Save_6C_Click);
            // 
            // IPv6SettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_Save_6C);
            this.Controls.Add(this.gb_NowSelectTag);
            this.Name = "IPv6SettingForm";
            this.Load += new EventHandler(this.IPv6SettingForm_Load);
            this.Controls.SetChildIndex(this.gb_NowSelectTag, 0);
            this.Controls.SetChildIndex(this.btn_Save_6C, 0);
            this.Controls.SetChildIndex(this.pl_title, 0);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.gb_NowSelectTag.ResumeLayout(false);
            this.gb_NowSelectTag.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

namespace RFIDReaderTool.APP.WiFi
{
    partial class WiFiSearch
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private MyControl.ButtonBlue btn_Search;
        private System.Windows.Forms.Label lb_State;
        private System.Windows.Forms.ListView lv_WiFi;
        private System.Windows.Forms.ColumnHeader ch_ESSID;
        private System.Windows.Forms.ColumnHeader ch_Quality;
        private System.Windows.Forms.ColumnHeader ch_Signal;
        private System.Windows.Forms.ColumnHeader ch_Auth;
        private System.Windows.Forms.ColumnHeader ch_Address;
        private System.Windows.Forms.ColumnHeader ch_Frequency;
        private MyControl.ButtonBlue btn_Detail;
        private MyControl.ButtonBlue btn_Connect;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiFiSearch));
            this.btn_Search = new MyControl.ButtonBlue();
            this.lb_State = new System.Windows.Forms.Label();
            this.lv_WiFi = new System.Windows.Forms.ListView();
            this.ch_ESSID = new System.Windows.Forms.ColumnHeader();
            this.ch_Quality = new System.Windows.Forms.ColumnHeader();
            this.ch_Signal = new System.Windows.Forms.ColumnHeader();
            this.ch_Auth = new System.Windows.Forms.ColumnHeader();
            this.ch_Address = new System.Windows.Forms.ColumnHeader();
            this.ch_Frequency = new System.Windows.Forms.ColumnHeader();
            this.btn_Detail = new MyControl.ButtonBlue();
            this.btn_Connect = new MyControl.ButtonBlue();
            this.pl_title.SuspendLayout();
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
            // btn_Search
            // 
            resources.ApplyResources(this.btn_Search, "btn_Search");
            this.btn_Search.BackColor = System.Drawing.Color.Transparent;
            this.btn_Search.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Search.DownImage")));
            this.btn_Search.ForeColor = System.Drawing.Color.White;
            this.btn_Search.IsShowBorder = true;
            this.btn_Search.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Search.MoveImage")));
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Search.NormalImage")));
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // lb_State
            // 
            resources.ApplyResources(this.lb_State, "lb_State");
            this.lb_State.BackColor = System.Drawing.Color.Transparent;
            this.lb_State.Name = "lb_State";
            // 
            // lv_WiFi
            // 
            resources.ApplyResources(this.lv_WiFi, "lv_WiFi");
            this.lv_WiFi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_ESSID,
            this.ch_Quality,
            this.ch_Signal,
            this.ch_Auth,
            this.ch_Address,
            this.ch_Frequency});
            this.lv_WiFi.FullRowSelect = true;
            this.lv_WiFi.GridLines = true;
            this.lv_WiFi.HideSelection = false;
            this.lv_WiFi.MultiSelect = false;
            this.lv_WiFi.Name = "lv_WiFi";
            this.lv_WiFi.UseCompatibleStateImageBehavior = false;
            this.lv_WiFi.View = System.Windows.Forms.View.Details;
            // 
            // ch_ESSID .. ch_Frequency
            // 
            resources.ApplyResources(this.ch_ESSID, "ch_ESSID");
            resources.ApplyResources(this.ch_Quality, "ch_Quality");
            resources.ApplyResources(this.ch_Signal, "ch_Signal");
            resources.ApplyResources(this.ch_Auth, "ch_Auth");
            resources.ApplyResources(this.ch_Address, "ch_Address");
            resources.ApplyResources(this.ch_Frequency, "ch_Frequency");
            // 
            // btn_Detail
            // 
            resources.ApplyResources(this.btn_Detail, "btn_Detail");
            this.btn_Detail.BackColor = System.Drawing.Color.Transparent;
            this.btn_Detail.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Detail.DownImage")));
            this.btn_Detail.ForeColor = System.Drawing.Color.White;
            this.btn_Detail.IsShowBorder = true;
            this.btn_Detail.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Detail.MoveImage")));
            this.btn_Detail.Name = "btn_Detail";
            this.btn_Detail.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Detail.NormalImage")));
            this.btn_Detail.UseVisualStyleBackColor = true;
            this.btn_Detail.Click += new System.EventHandler(this.btn_Detail_Click);
            // 
            // btn_Connect
            // 
            resources.ApplyResources(this.btn_Connect, "btn_Connect");
            this.btn_Connect.BackColor = System.Drawing.Color.Transparent;
            this.btn_Connect.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Connect.DownImage")));
            this.btn_Connect.ForeColor = System.Drawing.Color.White;
            this.btn_Connect.IsShowBorder = true;
            this.btn_Connect.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Connect.MoveImage")));
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Connect.NormalImage")));
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // WiFiSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Search);
            this.Controls.Add(this.lb_State);
            this.Controls.Add(this.lv_WiFi);
            this.Controls.Add(this.btn_Detail);
            this.Controls.Add(this.btn_Connect);
            this.Name = "WiFiSearch";
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

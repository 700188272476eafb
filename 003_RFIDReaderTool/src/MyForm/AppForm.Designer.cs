using RFIDReaderTool.Properties;
namespace RFIDReaderTool.MyForm
{
    partial class AppForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppForm));
            this.label4 = new System.Windows.Forms.Label();
            this.btn_minPower = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_wifi = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_upload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_whitelist = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_PSAM = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_stats = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_frequency = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_standingWave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.Name = "label4";
            this.label4.Click += new System.EventHandler(this.btn_minPower_Click);
            // 
            // btn_minPower
            // 
            this.btn_minPower.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_minPower.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_minPower.FlatAppearance.BorderSize = 0;
            this.btn_minPower.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_minPower, "btn_minPower");
            this.btn_minPower.Image = global::RFIDReaderTool.Properties.Resources.Test;
            this.btn_minPower.Name = "btn_minPower";
            this.btn_minPower.UseVisualStyleBackColor = true;
            this.btn_minPower.Click += new System.EventHandler(this.btn_minPower_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.btn_wifi_Click);
            // 
            // btn_wifi
            // 
            this.btn_wifi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_wifi.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_wifi.FlatAppearance.BorderSize = 0;
            this.btn_wifi.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_wifi, "btn_wifi");
            this.btn_wifi.Image = global::RFIDReaderTool.Properties.Resources.WIFI;
            this.btn_wifi.Name = "btn_wifi";
            this.btn_wifi.UseVisualStyleBackColor = true;
            this.btn_wifi.Click += new System.EventHandler(this.btn_wifi_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.btn_upload_Click);
            // 
            // btn_upload
            // 
            this.btn_upload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_upload.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_upload.FlatAppearance.BorderSize = 0;
            this.btn_upload.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_upload, "btn_upload");
            this.btn_upload.Image = global::RFIDReaderTool.Properties.Resources.upgrade;
            this.btn_upload.Name = "btn_upload";
            this.btn_upload.UseVisualStyleBackColor = true;
            this.btn_upload.Click += new System.EventHandler(this.btn_upload_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.btn_whitelist_Click);
            // 
            // btn_whitelist
            // 
            this.btn_whitelist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_whitelist.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_whitelist.FlatAppearance.BorderSize = 0;
            this.btn_whitelist.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_whitelist, "btn_whitelist");
            this.btn_whitelist.Image = global::RFIDReaderTool.Properties.Resources.WhiteApp;
            this.btn_whitelist.Name = "btn_whitelist";
            this.btn_whitelist.UseVisualStyleBackColor = true;
            this.btn_whitelist.Click += new System.EventHandler(this.btn_whitelist_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Name = "label5";
            this.label5.Click += new System.EventHandler(this.btn_PSAM_Click);
            // 
            // btn_PSAM
            // 
            this.btn_PSAM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PSAM.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_PSAM.FlatAppearance.BorderSize = 0;
            this.btn_PSAM.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_PSAM, "btn_PSAM");
            this.btn_PSAM.Image = global::RFIDReaderTool.Properties.Resources.psam;
            this.btn_PSAM.Name = "btn_PSAM";
            this.btn_PSAM.UseVisualStyleBackColor = true;
            this.btn_PSAM.Click += new System.EventHandler(this.btn_PSAM_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.Name = "label6";
            this.label6.Click += new System.EventHandler(this.btn_stats_Click);
            // 
            // btn_stats
            // 
            this.btn_stats.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_stats.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_stats.FlatAppearance.BorderSize = 0;
            this.btn_stats.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_stats, "btn_stats");
            this.btn_stats.Image = global::RFIDReaderTool.Properties.Resources.TJ00;
            this.btn_stats.Name = "btn_stats";
            this.btn_stats.UseVisualStyleBackColor = true;
            this.btn_stats.Click += new System.EventHandler(this.btn_stats_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Name = "label7";
            this.label7.Click += new System.EventHandler(this.btn_frequency_Click);
            // 
            // btn_frequency
            // 
            this.btn_frequency.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_frequency.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_frequency.FlatAppearance.BorderSize = 0;
            this.btn_frequency.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_frequency, "btn_frequency");
            this.btn_frequency.Image = global::RFIDReaderTool.Properties.Resources.chart_line;
            this.btn_frequency.Name = "btn_frequency";
            this.btn_frequency.UseVisualStyleBackColor = true;
            this.btn_frequency.Click += new System.EventHandler(this.btn_frequency_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.Name = "label8";
            this.label8.Click += new System.EventHandler(this.btn_standingWave_Click);
            // 
            // btn_standingWave
            // 
            this.btn_standingWave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_standingWave.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_standingWave.FlatAppearance.BorderSize = 0;
            this.btn_standingWave.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_standingWave, "btn_standingWave");
            this.btn_standingWave.Image = global::RFIDReaderTool.Properties.Resources.zb;
            this.btn_standingWave.Name = "btn_standingWave";
            this.btn_standingWave.UseVisualStyleBackColor = true;
            this.btn_standingWave.Click += new System.EventHandler(this.btn_standingWave_Click);
            // 
            // AppForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btn_standingWave);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btn_frequency);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btn_stats);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btn_PSAM);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_minPower);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_wifi);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_upload);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_whitelist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AppForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button btn_whitelist;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_upload;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_wifi;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_minPower;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_PSAM;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_stats;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_frequency;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btn_standingWave;
    }
}

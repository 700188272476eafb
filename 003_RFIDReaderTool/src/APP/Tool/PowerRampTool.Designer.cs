namespace RFIDReaderTool.APP.Tool
{
    partial class PowerRampTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lb_Ant;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_Start;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_End;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_Step;
        private System.Windows.Forms.Label lb_Result;
        private System.Windows.Forms.TextBox tb_Log;
        private MyControl.ButtonBlue btn_Start;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerRampTool));
            this.label1 = new System.Windows.Forms.Label();
            this.lb_Ant = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_Start = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_End = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_Step = new System.Windows.Forms.TextBox();
            this.lb_Result = new System.Windows.Forms.Label();
            this.tb_Log = new System.Windows.Forms.TextBox();
            this.btn_Start = new MyControl.ButtonBlue();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lb_Ant
            // 
            resources.ApplyResources(this.lb_Ant, "lb_Ant");
            this.lb_Ant.BackColor = System.Drawing.Color.Transparent;
            this.lb_Ant.Name = "lb_Ant";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // tb_Start
            // 
            resources.ApplyResources(this.tb_Start, "tb_Start");
            this.tb_Start.Name = "tb_Start";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // tb_End
            // 
            resources.ApplyResources(this.tb_End, "tb_End");
            this.tb_End.Name = "tb_End";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // tb_Step
            // 
            resources.ApplyResources(this.tb_Step, "tb_Step");
            this.tb_Step.Name = "tb_Step";
            // 
            // lb_Result
            // 
            resources.ApplyResources(this.lb_Result, "lb_Result");
            this.lb_Result.BackColor = System.Drawing.Color.Transparent;
            this.lb_Result.ForeColor = System.Drawing.Color.FromArgb(71, 137, 201);
            this.lb_Result.Name = "lb_Result";
            // 
            // tb_Log
            // 
            resources.ApplyResources(this.tb_Log, "tb_Log");
            this.tb_Log.Multiline = true;
            this.tb_Log.ReadOnly = true;
            this.tb_Log.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_Log.Name = "tb_Log";
            // 
            // btn_Start
            // 
            resources.ApplyResources(this.btn_Start, "btn_Start");
            this.btn_Start.BackColor = System.Drawing.Color.Transparent;
            this.btn_Start.DownImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.DownImage")));
            this.btn_Start.ForeColor = System.Drawing.Color.White;
            this.btn_Start.IsShowBorder = true;
            this.btn_Start.MoveImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.MoveImage")));
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.NormalImage = ((System.Drawing.Image)(resources.GetObject("btn_Start.NormalImage")));
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // PowerRampTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lb_Ant);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_Start);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_End);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_Step);
            this.Controls.Add(this.lb_Result);
            this.Controls.Add(this.tb_Log);
            this.Controls.Add(this.btn_Start);
            this.Name = "PowerRampTool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PowerRampTool_FormClosed);
            this.pl_title.ResumeLayout(false);
            this.pl_title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

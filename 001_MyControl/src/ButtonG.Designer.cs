namespace MyControl
{
    partial class ButtonG
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonG));
            this.btn_Get = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Get
            // 
            this.btn_Get.BackColor = System.Drawing.Color.Transparent;
            this.btn_Get.BackgroundImage = global::MyControl.Properties.Resources.BtnBGG01;
            resources.ApplyResources(this.btn_Get, "btn_Get");
            this.btn_Get.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(71, 137, 201);
            this.btn_Get.FlatAppearance.BorderSize = 0;
            this.btn_Get.ForeColor = System.Drawing.Color.White;
            this.btn_Get.Name = "btn_Get";
            this.btn_Get.UseVisualStyleBackColor = false;
            this.btn_Get.Click += new System.EventHandler(this.btn_Get_Click);
            this.btn_Get.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_Get_MouseDown);
            this.btn_Get.MouseEnter += new System.EventHandler(this.btn_Get_MouseEnter);
            this.btn_Get.MouseLeave += new System.EventHandler(this.btn_Get_MouseLeave);
            this.btn_Get.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_Get_MouseUp);
            // 
            // ButtonG
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btn_Get);
            this.Name = "ButtonG";
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.Button btn_Get;
    }
}

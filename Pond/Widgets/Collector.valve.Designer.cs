namespace Pond.Widgets
{
    partial class CollectorValve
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.vHigh = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.vLow = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.vAutoSwitch = new System.Windows.Forms.ComboBox();
            this.vSave = new System.Windows.Forms.Button();
            this.vTop = new System.Windows.Forms.Panel();
            this.vTitle = new System.Windows.Forms.Label();
            this.vClose = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.vTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.vHigh);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.vLow);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.vAutoSwitch);
            this.panel1.Controls.Add(this.vSave);
            this.panel1.Controls.Add(this.vTop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 325);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(150, 85);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "上限";
            // 
            // vHigh
            // 
            this.vHigh.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vHigh.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vHigh.Location = new System.Drawing.Point(300, 80);
            this.vHigh.Name = "vHigh";
            this.vHigh.Size = new System.Drawing.Size(150, 36);
            this.vHigh.TabIndex = 2;
            this.vHigh.Text = "0";
            this.vHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vHigh.Click += new System.EventHandler(this.vHigh_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(150, 140);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "下限";
            // 
            // vLow
            // 
            this.vLow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vLow.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vLow.Location = new System.Drawing.Point(300, 135);
            this.vLow.Name = "vLow";
            this.vLow.Size = new System.Drawing.Size(150, 36);
            this.vLow.TabIndex = 4;
            this.vLow.Text = "0";
            this.vLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLow.Click += new System.EventHandler(this.vLow_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(150, 195);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "自动开关";
            // 
            // vAutoSwitch
            // 
            this.vAutoSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vAutoSwitch.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vAutoSwitch.Location = new System.Drawing.Point(300, 190);
            this.vAutoSwitch.Name = "vAutoSwitch";
            this.vAutoSwitch.Size = new System.Drawing.Size(200, 35);
            this.vAutoSwitch.TabIndex = 6;
            // 
            // vSave
            // 
            this.vSave.BackgroundImage = global::Pond.Properties.Resources.btn1;
            this.vSave.FlatAppearance.BorderSize = 0;
            this.vSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vSave.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vSave.Location = new System.Drawing.Point(250, 260);
            this.vSave.Name = "vSave";
            this.vSave.Size = new System.Drawing.Size(100, 40);
            this.vSave.TabIndex = 7;
            this.vSave.Text = "确定";
            this.vSave.UseVisualStyleBackColor = true;
            this.vSave.Click += new System.EventHandler(this.vSave_Click);
            // 
            // vTop
            // 
            this.vTop.BackgroundImage = global::Pond.Properties.Resources.wtopbg;
            this.vTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vTop.Controls.Add(this.vTitle);
            this.vTop.Controls.Add(this.vClose);
            this.vTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.vTop.Location = new System.Drawing.Point(0, 0);
            this.vTop.Name = "vTop";
            this.vTop.Size = new System.Drawing.Size(600, 50);
            this.vTop.TabIndex = 0;
            this.vTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this._MouseDown);
            this.vTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this._MouseMove);
            this.vTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this._MouseUp);
            // 
            // vTitle
            // 
            this.vTitle.AutoSize = true;
            this.vTitle.BackColor = System.Drawing.Color.Transparent;
            this.vTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vTitle.ForeColor = System.Drawing.Color.White;
            this.vTitle.Location = new System.Drawing.Point(27, 11);
            this.vTitle.Name = "vTitle";
            this.vTitle.TabIndex = 2;
            this.vTitle.Text = "阀门控制";
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.BackColor = System.Drawing.Color.Transparent;
            this.vClose.BackgroundImage = global::Pond.Properties.Resources.close;
            this.vClose.Location = new System.Drawing.Point(552, 1);
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(48, 48);
            this.vClose.TabIndex = 0;
            this.vClose.TabStop = false;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // CollectorValve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 325);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CollectorValve";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CollectorValve";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.vTop.ResumeLayout(false);
            this.vTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel vTop;
        private System.Windows.Forms.PictureBox vClose;
        private System.Windows.Forms.Label vTitle;
        private System.Windows.Forms.Button vSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label vHigh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label vLow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox vAutoSwitch;
    }
}

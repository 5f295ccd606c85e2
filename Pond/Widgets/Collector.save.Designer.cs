namespace Pond.Widgets
{
    partial class CollectorSave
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
            this.vKind = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.vCom = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.vAddr = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.vKind);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.vCom);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.vAddr);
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
            this.label1.Text = "类型";
            // 
            // vKind
            // 
            this.vKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vKind.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vKind.Location = new System.Drawing.Point(300, 80);
            this.vKind.Name = "vKind";
            this.vKind.Size = new System.Drawing.Size(200, 35);
            this.vKind.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(150, 140);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "串口";
            // 
            // vCom
            // 
            this.vCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vCom.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vCom.Location = new System.Drawing.Point(300, 135);
            this.vCom.Name = "vCom";
            this.vCom.Size = new System.Drawing.Size(200, 35);
            this.vCom.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(150, 195);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "地址";
            // 
            // vAddr
            // 
            this.vAddr.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vAddr.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vAddr.Location = new System.Drawing.Point(300, 190);
            this.vAddr.Name = "vAddr";
            this.vAddr.Size = new System.Drawing.Size(150, 36);
            this.vAddr.TabIndex = 6;
            this.vAddr.Text = "0";
            this.vAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vAddr.Click += new System.EventHandler(this.vAddr_Click);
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
            this.vTitle.Text = "仪器配置";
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
            // CollectorSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 325);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CollectorSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CollectorSave";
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
        private System.Windows.Forms.ComboBox vKind;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox vCom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label vAddr;
    }
}

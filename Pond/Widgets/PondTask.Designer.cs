namespace Pond.Widgets
{
    partial class PondTask
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PondTask));
            this.vMain = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.vFilter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.vNum = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vAdd = new System.Windows.Forms.Button();
            this.vOpt = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.vSecond = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.vMinute = new System.Windows.Forms.Label();
            this.vHour = new System.Windows.Forms.Label();
            this.vTop = new System.Windows.Forms.Panel();
            this.vTitle = new System.Windows.Forms.Label();
            this.vClose = new System.Windows.Forms.PictureBox();
            this.vHost = new System.Windows.Forms.Integration.ElementHost();
            this.vMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.vTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vClose)).BeginInit();
            this.SuspendLayout();
            // 
            // vMain
            // 
            this.vMain.BackColor = System.Drawing.Color.White;
            this.vMain.Controls.Add(this.vHost);
            this.vMain.Controls.Add(this.panel2);
            this.vMain.Controls.Add(this.vTop);
            this.vMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vMain.Location = new System.Drawing.Point(0, 0);
            this.vMain.Name = "vMain";
            this.vMain.Size = new System.Drawing.Size(1580, 900);
            this.vMain.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.vFilter);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.vNum);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.vAdd);
            this.panel2.Controls.Add(this.vOpt);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.vSecond);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.vMinute);
            this.panel2.Controls.Add(this.vHour);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1580, 80);
            this.panel2.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(1116, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 27);
            this.label4.TabIndex = 25;
            this.label4.Text = "筛选";
            // 
            // vFilter
            // 
            this.vFilter.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vFilter.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vFilter.ForeColor = System.Drawing.Color.White;
            this.vFilter.FormattingEnabled = true;
            this.vFilter.Location = new System.Drawing.Point(1172, 25);
            this.vFilter.Name = "vFilter";
            this.vFilter.Size = new System.Drawing.Size(100, 35);
            this.vFilter.TabIndex = 24;
            this.vFilter.SelectedIndexChanged += new System.EventHandler(this.vFilter_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(50, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 27);
            this.label3.TabIndex = 23;
            this.label3.Text = "时间";
            // 
            // vNum
            // 
            this.vNum.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vNum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vNum.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vNum.ForeColor = System.Drawing.Color.White;
            this.vNum.FormattingEnabled = true;
            this.vNum.Location = new System.Drawing.Point(441, 23);
            this.vNum.Name = "vNum";
            this.vNum.Size = new System.Drawing.Size(100, 35);
            this.vNum.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(386, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 27);
            this.label1.TabIndex = 21;
            this.label1.Text = "控制";
            // 
            // vAdd
            // 
            this.vAdd.BackgroundImage = global::Pond.Properties.Resources.btn1;
            this.vAdd.FlatAppearance.BorderSize = 0;
            this.vAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vAdd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vAdd.Location = new System.Drawing.Point(801, 20);
            this.vAdd.Name = "vAdd";
            this.vAdd.Size = new System.Drawing.Size(100, 40);
            this.vAdd.TabIndex = 20;
            this.vAdd.Text = "添加";
            this.vAdd.UseVisualStyleBackColor = true;
            this.vAdd.Click += new System.EventHandler(this.vAdd_Click);
            // 
            // vOpt
            // 
            this.vOpt.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vOpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vOpt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vOpt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vOpt.ForeColor = System.Drawing.Color.White;
            this.vOpt.FormattingEnabled = true;
            this.vOpt.Location = new System.Drawing.Point(640, 23);
            this.vOpt.Name = "vOpt";
            this.vOpt.Size = new System.Drawing.Size(100, 35);
            this.vOpt.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(585, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 27);
            this.label6.TabIndex = 16;
            this.label6.Text = "操作";
            // 
            // vSecond
            // 
            this.vSecond.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vSecond.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vSecond.ForeColor = System.Drawing.Color.White;
            this.vSecond.Location = new System.Drawing.Point(262, 22);
            this.vSecond.Name = "vSecond";
            this.vSecond.Size = new System.Drawing.Size(60, 36);
            this.vSecond.TabIndex = 13;
            this.vSecond.Text = "00";
            this.vSecond.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vSecond.Click += new System.EventHandler(this.vSecond_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(245, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 27);
            this.label2.TabIndex = 12;
            this.label2.Text = ":";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(168, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 27);
            this.label5.TabIndex = 11;
            this.label5.Text = ":";
            // 
            // vMinute
            // 
            this.vMinute.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vMinute.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vMinute.ForeColor = System.Drawing.Color.White;
            this.vMinute.Location = new System.Drawing.Point(185, 22);
            this.vMinute.Name = "vMinute";
            this.vMinute.Size = new System.Drawing.Size(60, 36);
            this.vMinute.TabIndex = 10;
            this.vMinute.Text = "00";
            this.vMinute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vMinute.Click += new System.EventHandler(this.vMinute_Click);
            // 
            // vHour
            // 
            this.vHour.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vHour.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vHour.ForeColor = System.Drawing.Color.White;
            this.vHour.Location = new System.Drawing.Point(106, 22);
            this.vHour.Name = "vHour";
            this.vHour.Size = new System.Drawing.Size(60, 36);
            this.vHour.TabIndex = 9;
            this.vHour.Text = "00";
            this.vHour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vHour.Click += new System.EventHandler(this.vHour_Click);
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
            this.vTop.Size = new System.Drawing.Size(1580, 50);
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
            this.vTitle.Size = new System.Drawing.Size(64, 27);
            this.vTitle.TabIndex = 2;
            this.vTitle.Text = "定时1";
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.BackColor = System.Drawing.Color.Transparent;
            this.vClose.BackgroundImage = global::Pond.Properties.Resources.close;
            this.vClose.Location = new System.Drawing.Point(1532, 1);
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(48, 48);
            this.vClose.TabIndex = 0;
            this.vClose.TabStop = false;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // vHost
            // 
            this.vHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vHost.Location = new System.Drawing.Point(0, 130);
            this.vHost.Name = "vHost";
            this.vHost.Size = new System.Drawing.Size(1580, 770);
            this.vHost.TabIndex = 5;
            this.vHost.Text = "elementHost1";
            this.vHost.Child = null;
            // 
            // PondTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1580, 900);
            this.Controls.Add(this.vMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PondTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ComSave";
            this.Load += new System.EventHandler(this.PondTask_Load);
            this.vMain.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.vTop.ResumeLayout(false);
            this.vTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel vMain;
        private System.Windows.Forms.Panel vTop;
        private System.Windows.Forms.PictureBox vClose;
        private System.Windows.Forms.Label vTitle;
        private System.Windows.Forms.Integration.ElementHost vHost;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button vAdd;
        private System.Windows.Forms.ComboBox vOpt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label vSecond;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label vMinute;
        private System.Windows.Forms.Label vHour;
        private System.Windows.Forms.ComboBox vNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox vFilter;
    }
}

namespace Pond.Widgets
{
	partial class Pwd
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pwd));
			this.panel1 = new System.Windows.Forms.Panel();
			this.vOk = new System.Windows.Forms.Button();
			this.vPwd = new System.Windows.Forms.Label();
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
			this.panel1.Controls.Add(this.vOk);
			this.panel1.Controls.Add(this.vPwd);
			this.panel1.Controls.Add(this.vTop);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(380, 260);
			this.panel1.TabIndex = 0;
			// 
			// vOk
			// 
			this.vOk.BackgroundImage = global::Pond.Properties.Resources.btn1;
			this.vOk.FlatAppearance.BorderSize = 0;
			this.vOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.vOk.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vOk.Location = new System.Drawing.Point(147, 176);
			this.vOk.Name = "vOk";
			this.vOk.Size = new System.Drawing.Size(100, 40);
			this.vOk.TabIndex = 7;
			this.vOk.Text = "确定";
			this.vOk.UseVisualStyleBackColor = true;
			this.vOk.Click += new System.EventHandler(this.vOk_Click);
			// 
			// vPwd
			// 
			this.vPwd.BackColor = System.Drawing.Color.CornflowerBlue;
			this.vPwd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.vPwd.Location = new System.Drawing.Point(110, 95);
			this.vPwd.Name = "vPwd";
			this.vPwd.Size = new System.Drawing.Size(180, 36);
			this.vPwd.TabIndex = 4;
			this.vPwd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.vPwd.Click += new System.EventHandler(this.vPwd_Click);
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
			this.vTop.Size = new System.Drawing.Size(380, 50);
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
			this.vTitle.Size = new System.Drawing.Size(92, 27);
			this.vTitle.TabIndex = 2;
			this.vTitle.Text = "输入密码";
			// 
			// vClose
			// 
			this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vClose.BackColor = System.Drawing.Color.Transparent;
			this.vClose.BackgroundImage = global::Pond.Properties.Resources.close;
			this.vClose.Location = new System.Drawing.Point(332, 1);
			this.vClose.Name = "vClose";
			this.vClose.Size = new System.Drawing.Size(48, 48);
			this.vClose.TabIndex = 0;
			this.vClose.TabStop = false;
			this.vClose.Click += new System.EventHandler(this.vClose_Click);
			// 
			// Pwd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(380, 260);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Pwd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ComSave";
			this.Load += new System.EventHandler(this.Pwd_Load);
			this.panel1.ResumeLayout(false);
			this.vTop.ResumeLayout(false);
			this.vTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vClose)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel vTop;
		private System.Windows.Forms.PictureBox vClose;
		private System.Windows.Forms.Label vTitle;
		private System.Windows.Forms.Label vPwd;
		private System.Windows.Forms.Button vOk;
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pond.Controls;
using Pond.Properties;
namespace Pond.Pages
{
    partial class SysPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.vContent = new System.Windows.Forms.FlowLayoutPanel();
            this.vNet = new Pond.Controls.NetCard();
            this.passwordCard1 = new Pond.Controls.PasswordCard();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.vVersion = new System.Windows.Forms.Label();
            this.vUpdate = new System.Windows.Forms.Panel();
            this.vUpdateTxt = new System.Windows.Forms.Label();
            this.vUpdatePic = new System.Windows.Forms.PictureBox();
            this.vExit = new System.Windows.Forms.Panel();
            this.vExitTxt = new System.Windows.Forms.Label();
            this.vExitPic = new System.Windows.Forms.PictureBox();
            this.vContent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.vUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vUpdatePic)).BeginInit();
            this.vExit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vExitPic)).BeginInit();
            this.SuspendLayout();
            // 
            // vContent
            // 
            this.vContent.AutoSize = true;
            this.vContent.Controls.Add(this.vNet);
            this.vContent.Controls.Add(this.passwordCard1);
            this.vContent.Controls.Add(this.panel1);
            this.vContent.Controls.Add(this.vUpdate);
            this.vContent.Controls.Add(this.vExit);
            this.vContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.vContent.Location = new System.Drawing.Point(0, 0);
            this.vContent.Name = "vContent";
            this.vContent.Size = new System.Drawing.Size(800, 426);
            this.vContent.TabIndex = 0;
            // 
            // vNet
            // 
            this.vNet.BackColor = System.Drawing.Color.White;
            this.vNet.Location = new System.Drawing.Point(10, 10);
            this.vNet.Margin = new System.Windows.Forms.Padding(10);
            this.vNet.Name = "vNet";
            this.vNet.Size = new System.Drawing.Size(420, 200);
            this.vNet.TabIndex = 3;
            // 
            // passwordCard1
            // 
            this.passwordCard1.BackColor = System.Drawing.Color.White;
            this.passwordCard1.Location = new System.Drawing.Point(450, 10);
            this.passwordCard1.Margin = new System.Windows.Forms.Padding(10);
            this.passwordCard1.Name = "passwordCard1";
            this.passwordCard1.Size = new System.Drawing.Size(322, 200);
            this.passwordCard1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Pond.Properties.Resources.combg;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.vVersion);
            this.panel1.Location = new System.Drawing.Point(3, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 200);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(30, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 25);
            this.label1.TabIndex = 7;
            this.label1.Text = "数据：1";
            // 
            // vVersion
            // 
            this.vVersion.AutoSize = true;
            this.vVersion.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vVersion.ForeColor = System.Drawing.Color.Black;
            this.vVersion.Location = new System.Drawing.Point(30, 30);
            this.vVersion.Name = "vVersion";
            this.vVersion.Size = new System.Drawing.Size(96, 25);
            this.vVersion.TabIndex = 6;
            this.vVersion.Text = "版本：1.0";
            // 
            // vUpdate
            // 
            this.vUpdate.BackgroundImage = global::Pond.Properties.Resources.combg;
            this.vUpdate.Controls.Add(this.vUpdateTxt);
            this.vUpdate.Controls.Add(this.vUpdatePic);
            this.vUpdate.Location = new System.Drawing.Point(209, 223);
            this.vUpdate.Name = "vUpdate";
            this.vUpdate.Size = new System.Drawing.Size(200, 200);
            this.vUpdate.TabIndex = 2;
            this.vUpdate.Click += new System.EventHandler(this.vUpdate_Click);
            // 
            // vUpdateTxt
            // 
            this.vUpdateTxt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vUpdateTxt.Location = new System.Drawing.Point(0, 108);
            this.vUpdateTxt.Name = "vUpdateTxt";
            this.vUpdateTxt.Size = new System.Drawing.Size(200, 50);
            this.vUpdateTxt.TabIndex = 1;
            this.vUpdateTxt.Text = "下载更新";
            this.vUpdateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vUpdateTxt.Click += new System.EventHandler(this.vUpdate_Click);
            // 
            // vUpdatePic
            // 
            this.vUpdatePic.BackgroundImage = global::Pond.Properties.Resources.下载;
            this.vUpdatePic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vUpdatePic.Location = new System.Drawing.Point(70, 30);
            this.vUpdatePic.Name = "vUpdatePic";
            this.vUpdatePic.Size = new System.Drawing.Size(60, 60);
            this.vUpdatePic.TabIndex = 0;
            this.vUpdatePic.TabStop = false;
            this.vUpdatePic.Click += new System.EventHandler(this.vUpdate_Click);
            // 
            // vExit
            // 
            this.vExit.BackgroundImage = global::Pond.Properties.Resources.combg;
            this.vExit.Controls.Add(this.vExitTxt);
            this.vExit.Controls.Add(this.vExitPic);
            this.vExit.Location = new System.Drawing.Point(415, 223);
            this.vExit.Name = "vExit";
            this.vExit.Size = new System.Drawing.Size(200, 200);
            this.vExit.TabIndex = 0;
            this.vExit.Click += new System.EventHandler(this.vExit_Click);
            // 
            // vExitTxt
            // 
            this.vExitTxt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vExitTxt.Location = new System.Drawing.Point(0, 108);
            this.vExitTxt.Name = "vExitTxt";
            this.vExitTxt.Size = new System.Drawing.Size(200, 50);
            this.vExitTxt.TabIndex = 1;
            this.vExitTxt.Text = "退出系统";
            this.vExitTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vExitTxt.Click += new System.EventHandler(this.vExit_Click);
            // 
            // vExitPic
            // 
            this.vExitPic.BackgroundImage = global::Pond.Properties.Resources.退出;
            this.vExitPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vExitPic.Location = new System.Drawing.Point(70, 30);
            this.vExitPic.Name = "vExitPic";
            this.vExitPic.Size = new System.Drawing.Size(60, 60);
            this.vExitPic.TabIndex = 0;
            this.vExitPic.TabStop = false;
            this.vExitPic.Click += new System.EventHandler(this.vExit_Click);
            // 
            // SysPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vContent);
            this.Name = "SysPage";
            this.Size = new System.Drawing.Size(800, 800);
            this.Load += new System.EventHandler(this.SysPage_Load);
            this.vContent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.vUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vUpdatePic)).EndInit();
            this.vExit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vExitPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private FlowLayoutPanel vContent;
        private Panel vExit;
        private PictureBox vExitPic;
        private Label vExitTxt;
        private Panel panel1;
        private Label vVersion;
        private Label label1;
        private Panel vUpdate;
        private Label vUpdateTxt;
        private PictureBox vUpdatePic;
        private NetCard vNet;
        private PasswordCard passwordCard1;
    }
}

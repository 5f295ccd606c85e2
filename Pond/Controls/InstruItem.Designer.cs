namespace Pond.Controls {
    partial class InstruItem {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.vKind = new System.Windows.Forms.Label();
            this.vAddr = new System.Windows.Forms.Label();
            this.vCom = new System.Windows.Forms.Label();
            this.vDel = new System.Windows.Forms.PictureBox();
            this.vEdit = new System.Windows.Forms.PictureBox();
            this.vSetting = new System.Windows.Forms.PictureBox();
            this.vTest = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.vDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vTest)).BeginInit();
            this.SuspendLayout();
            // 
            // vKind
            // 
            this.vKind.AutoSize = true;
            this.vKind.Font = new System.Drawing.Font( "微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.vKind.ForeColor = System.Drawing.Color.Black;
            this.vKind.Location = new System.Drawing.Point( 20, 20 );
            this.vKind.Name = "vKind";
            this.vKind.Size = new System.Drawing.Size( 107, 25 );
            this.vKind.TabIndex = 1;
            this.vKind.Text = "类型：温度";
            // 
            // vAddr
            // 
            this.vAddr.AutoSize = true;
            this.vAddr.Font = new System.Drawing.Font( "微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.vAddr.ForeColor = System.Drawing.Color.Black;
            this.vAddr.Location = new System.Drawing.Point( 20, 60 );
            this.vAddr.Name = "vAddr";
            this.vAddr.Size = new System.Drawing.Size( 102, 25 );
            this.vAddr.TabIndex = 2;
            this.vAddr.Text = "地址：100";
            // 
            // vCom
            // 
            this.vCom.AutoSize = true;
            this.vCom.Font = new System.Drawing.Font( "微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.vCom.ForeColor = System.Drawing.Color.Black;
            this.vCom.Location = new System.Drawing.Point( 20, 100 );
            this.vCom.Name = "vCom";
            this.vCom.Size = new System.Drawing.Size( 80, 25 );
            this.vCom.TabIndex = 3;
            this.vCom.Text = "串口：1";
            // 
            // vDel
            // 
            this.vDel.BackgroundImage = global::Pond.Properties.Resources.删除_01;
            this.vDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vDel.Location = new System.Drawing.Point( 150, 150 );
            this.vDel.Name = "vDel";
            this.vDel.Size = new System.Drawing.Size( 36, 36 );
            this.vDel.TabIndex = 6;
            this.vDel.TabStop = false;
            this.vDel.Click += new System.EventHandler( this.vDel_Click );
            // 
            // vEdit
            // 
            this.vEdit.BackgroundImage = global::Pond.Properties.Resources.更改_01;
            this.vEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vEdit.Location = new System.Drawing.Point( 20, 150 );
            this.vEdit.Name = "vEdit";
            this.vEdit.Size = new System.Drawing.Size( 36, 36 );
            this.vEdit.TabIndex = 5;
            this.vEdit.TabStop = false;
            this.vEdit.Click += new System.EventHandler( this.vEdit_Click );
            // 
            // vSetting
            // 
            this.vSetting.BackgroundImage = global::Pond.Properties.Resources.设置;
            this.vSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vSetting.Location = new System.Drawing.Point( 85, 150 );
            this.vSetting.Name = "vSetting";
            this.vSetting.Size = new System.Drawing.Size( 36, 36 );
            this.vSetting.TabIndex = 7;
            this.vSetting.TabStop = false;
            this.vSetting.Visible = false;
            this.vSetting.Click += new System.EventHandler( this.vSetting_Click );
            // 
            // vTest
            // 
            this.vTest.BackgroundImage = global::Pond.Properties.Resources.sb;
            this.vTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.vTest.Location = new System.Drawing.Point( 150, 94 );
            this.vTest.Name = "vTest";
            this.vTest.Size = new System.Drawing.Size( 36, 36 );
            this.vTest.TabIndex = 8;
            this.vTest.TabStop = false;
            this.vTest.Visible = false;
            // 
            // InstruItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Pond.Properties.Resources.combg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add( this.vTest );
            this.Controls.Add( this.vSetting );
            this.Controls.Add( this.vDel );
            this.Controls.Add( this.vEdit );
            this.Controls.Add( this.vCom );
            this.Controls.Add( this.vAddr );
            this.Controls.Add( this.vKind );
            this.DoubleBuffered = true;
            this.Name = "InstruItem";
            this.Size = new System.Drawing.Size( 220, 200 );
            ((System.ComponentModel.ISupportInitialize)(this.vDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vTest)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label vKind;
        private System.Windows.Forms.Label vAddr;
        private System.Windows.Forms.Label vCom;
        private System.Windows.Forms.PictureBox vDel;
        private System.Windows.Forms.PictureBox vEdit;
        private System.Windows.Forms.PictureBox vSetting;
        private System.Windows.Forms.PictureBox vTest;
    }
}

namespace Pond.Controls {
    partial class SwitchUpdate {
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
            this.vNo = new System.Windows.Forms.Label();
            this.vTip = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // vNo
            // 
            this.vNo.AutoSize = true;
            this.vNo.Font = new System.Drawing.Font( "微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.vNo.Location = new System.Drawing.Point( 40, 25 );
            this.vNo.Name = "vNo";
            this.vNo.Size = new System.Drawing.Size( 64, 27 );
            this.vNo.TabIndex = 15;
            this.vNo.Text = "编号1";
            // 
            // vTip
            // 
            this.vTip.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vTip.Font = new System.Drawing.Font( "微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.vTip.Location = new System.Drawing.Point( 22, 67 );
            this.vTip.Name = "vTip";
            this.vTip.Size = new System.Drawing.Size( 104, 34 );
            this.vTip.TabIndex = 16;
            // 
            // SwitchUpdate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.PaleTurquoise;
            this.Controls.Add( this.vTip );
            this.Controls.Add( this.vNo );
            this.Name = "SwitchUpdate";
            this.Size = new System.Drawing.Size( 150, 120 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label vNo;
        private System.Windows.Forms.TextBox vTip;
    }
}

namespace Pond.Widgets
{
    partial class CollectorSample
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectorSample));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.vChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.vGap = new System.Windows.Forms.Label();
            this.vExport = new System.Windows.Forms.Button();
            this.vDate = new System.Windows.Forms.DateTimePicker();
            this.vTab = new DmUI.Controls.TabHead();
            this.vTop = new System.Windows.Forms.Panel();
            this.vTitle = new System.Windows.Forms.Label();
            this.vClose = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vChart)).BeginInit();
            this.panel2.SuspendLayout();
            this.vTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.vTop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1600, 800);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.vChart);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 100);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1598, 698);
            this.panel3.TabIndex = 4;
            // 
            // vChart
            // 
            chartArea1.AxisX.LabelStyle.Format = "yyyy-MM-dd HH:mm";
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 97F;
            chartArea1.InnerPlotPosition.Width = 99F;
            chartArea1.InnerPlotPosition.X = 0.5F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Width = 100F;
            this.vChart.ChartAreas.Add(chartArea1);
            this.vChart.Dock = System.Windows.Forms.DockStyle.Left;
            this.vChart.Location = new System.Drawing.Point(0, 0);
            this.vChart.Name = "vChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.IsValueShownAsLabel = true;
            series1.MarkerColor = System.Drawing.Color.DeepSkyBlue;
            series1.MarkerSize = 1;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "Series1";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.vChart.Series.Add(series1);
            this.vChart.Size = new System.Drawing.Size(1598, 698);
            this.vChart.TabIndex = 2;
            this.vChart.Text = "chart1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.vGap);
            this.panel2.Controls.Add(this.vExport);
            this.panel2.Controls.Add(this.vDate);
            this.panel2.Controls.Add(this.vTab);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1598, 50);
            this.panel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(1087, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 27);
            this.label2.TabIndex = 11;
            this.label2.Text = "间隔";
            // 
            // vGap
            // 
            this.vGap.BackColor = System.Drawing.Color.CornflowerBlue;
            this.vGap.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vGap.Location = new System.Drawing.Point(1145, 6);
            this.vGap.Name = "vGap";
            this.vGap.Size = new System.Drawing.Size(80, 36);
            this.vGap.TabIndex = 10;
            this.vGap.Text = "30";
            this.vGap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vGap.Click += new System.EventHandler(this.vGap_Click);
            // 
            // vExport
            // 
            this.vExport.BackgroundImage = global::Pond.Properties.Resources.btn1;
            this.vExport.FlatAppearance.BorderSize = 0;
            this.vExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.vExport.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vExport.Location = new System.Drawing.Point(1324, 4);
            this.vExport.Name = "vExport";
            this.vExport.Size = new System.Drawing.Size(100, 40);
            this.vExport.TabIndex = 9;
            this.vExport.Text = "导出";
            this.vExport.UseVisualStyleBackColor = true;
            this.vExport.Click += new System.EventHandler(this.vExport_Click);
            // 
            // vDate
            // 
            this.vDate.CalendarFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vDate.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.vDate.Location = new System.Drawing.Point(850, 8);
            this.vDate.Name = "vDate";
            this.vDate.Size = new System.Drawing.Size(200, 34);
            this.vDate.TabIndex = 2;
            this.vDate.ValueChanged += new System.EventHandler(this.vDate_ValueChanged);
            // 
            // vTab
            // 
            this.vTab.BackColor = System.Drawing.Color.Transparent;
            this.vTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.vTab.Items = null;
            this.vTab.Location = new System.Drawing.Point(0, 0);
            this.vTab.Name = "vTab";
            this.vTab.SelectedIndex = -1;
            this.vTab.Size = new System.Drawing.Size(820, 50);
            this.vTab.TabIndex = 1;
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
            this.vTop.Size = new System.Drawing.Size(1598, 50);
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
            this.vTitle.Text = "采样曲线";
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.BackColor = System.Drawing.Color.Transparent;
            this.vClose.BackgroundImage = global::Pond.Properties.Resources.close;
            this.vClose.Location = new System.Drawing.Point(1550, 1);
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(48, 48);
            this.vClose.TabIndex = 0;
            this.vClose.TabStop = false;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // CollectorSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1600, 800);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CollectorSample";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ComSave";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vChart)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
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
        private DmUI.Controls.TabHead vTab;
        private System.Windows.Forms.DataVisualization.Charting.Chart vChart;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DateTimePicker vDate;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button vExport;
        private System.Windows.Forms.Label vGap;
        private System.Windows.Forms.Label label2;
    }
}

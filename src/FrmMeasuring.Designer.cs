namespace FENMEFEN
{
    partial class FrmMeasuring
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
            this.lbl_Heartbeat = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tb = new System.Windows.Forms.TabControl();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread();
            this.fpSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Heartbeat
            // 
            this.lbl_Heartbeat.AutoSize = true;
            this.lbl_Heartbeat.BackColor = System.Drawing.Color.White;
            this.lbl_Heartbeat.Font = new System.Drawing.Font("宋体", 15F);
            this.lbl_Heartbeat.ForeColor = System.Drawing.Color.Red;
            this.lbl_Heartbeat.Location = new System.Drawing.Point(869, 26);
            this.lbl_Heartbeat.Name = "lbl_Heartbeat";
            this.lbl_Heartbeat.Size = new System.Drawing.Size(29, 20);
            this.lbl_Heartbeat.TabIndex = 75;
            this.lbl_Heartbeat.Text = "●";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // tb
            // 
            this.tb.Location = new System.Drawing.Point(39, 59);
            this.tb.Name = "tb";
            this.tb.SelectedIndex = 0;
            this.tb.Size = new System.Drawing.Size(859, 526);
            this.tb.TabIndex = 78;
            this.tb.Visible = false;
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "";
            this.fpSpread1.Location = new System.Drawing.Point(22, 59);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread1_Sheet1});
            this.fpSpread1.Size = new System.Drawing.Size(876, 401);
            this.fpSpread1.TabIndex = 79;
            this.fpSpread1.Visible = false;
            // 
            // fpSpread1_Sheet1
            // 
            this.fpSpread1_Sheet1.Reset();
            this.fpSpread1_Sheet1.SheetName = "Sheet1";
            // 
            // FrmMeasuring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 653);
            this.Controls.Add(this.fpSpread1);
            this.Controls.Add(this.tb);
            this.Controls.Add(this.lbl_Heartbeat);
            this.Name = "FrmMeasuring";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmMeasuring_Activated);
            this.Load += new System.EventHandler(this.FrmMeasuring_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_Heartbeat;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TabControl tb;
        private FarPoint.Win.Spread.FpSpread fpSpread1;
        private FarPoint.Win.Spread.SheetView fpSpread1_Sheet1;
    }
}

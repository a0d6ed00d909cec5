namespace NaviViewer
{
    partial class Form2
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGGA = new System.Windows.Forms.Label();
            this.nudGGA = new System.Windows.Forms.NumericUpDown();
            this.lblGLL = new System.Windows.Forms.Label();
            this.nudGLL = new System.Windows.Forms.NumericUpDown();
            this.lblGSA = new System.Windows.Forms.Label();
            this.nudGSA = new System.Windows.Forms.NumericUpDown();
            this.lblGSV = new System.Windows.Forms.Label();
            this.nudGSV = new System.Windows.Forms.NumericUpDown();
            this.lblRMC = new System.Windows.Forms.Label();
            this.nudRMC = new System.Windows.Forms.NumericUpDown();
            this.lblVTG = new System.Windows.Forms.Label();
            this.nudVTG = new System.Windows.Forms.NumericUpDown();
            this.btnSend = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudGGA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGLL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRMC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVTG)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGGA
            // 
            this.lblGGA.Location = new System.Drawing.Point(12, 14);
            this.lblGGA.Name = "lblGGA";
            this.lblGGA.Size = new System.Drawing.Size(40, 20);
            this.lblGGA.TabIndex = 0;
            this.lblGGA.Text = "GGA";
            // 
            // nudGGA
            // 
            this.nudGGA.Location = new System.Drawing.Point(58, 12);
            this.nudGGA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudGGA.Name = "nudGGA";
            this.nudGGA.Size = new System.Drawing.Size(60, 22);
            this.nudGGA.TabIndex = 1;
            this.nudGGA.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblGLL
            // 
            this.lblGLL.Location = new System.Drawing.Point(12, 40);
            this.lblGLL.Name = "lblGLL";
            this.lblGLL.Size = new System.Drawing.Size(40, 20);
            this.lblGLL.TabIndex = 2;
            this.lblGLL.Text = "GLL";
            // 
            // nudGLL
            // 
            this.nudGLL.Location = new System.Drawing.Point(58, 38);
            this.nudGLL.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudGLL.Name = "nudGLL";
            this.nudGLL.Size = new System.Drawing.Size(60, 22);
            this.nudGLL.TabIndex = 3;
            // 
            // lblGSA
            // 
            this.lblGSA.Location = new System.Drawing.Point(12, 66);
            this.lblGSA.Name = "lblGSA";
            this.lblGSA.Size = new System.Drawing.Size(40, 20);
            this.lblGSA.TabIndex = 4;
            this.lblGSA.Text = "GSA";
            // 
            // nudGSA
            // 
            this.nudGSA.Location = new System.Drawing.Point(58, 64);
            this.nudGSA.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudGSA.Name = "nudGSA";
            this.nudGSA.Size = new System.Drawing.Size(60, 22);
            this.nudGSA.TabIndex = 5;
            this.nudGSA.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblGSV
            // 
            this.lblGSV.Location = new System.Drawing.Point(12, 92);
            this.lblGSV.Name = "lblGSV";
            this.lblGSV.Size = new System.Drawing.Size(40, 20);
            this.lblGSV.TabIndex = 6;
            this.lblGSV.Text = "GSV";
            // 
            // nudGSV
            // 
            this.nudGSV.Location = new System.Drawing.Point(58, 90);
            this.nudGSV.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudGSV.Name = "nudGSV";
            this.nudGSV.Size = new System.Drawing.Size(60, 22);
            this.nudGSV.TabIndex = 7;
            this.nudGSV.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRMC
            // 
            this.lblRMC.Location = new System.Drawing.Point(12, 118);
            this.lblRMC.Name = "lblRMC";
            this.lblRMC.Size = new System.Drawing.Size(40, 20);
            this.lblRMC.TabIndex = 8;
            this.lblRMC.Text = "RMC";
            // 
            // nudRMC
            // 
            this.nudRMC.Location = new System.Drawing.Point(58, 116);
            this.nudRMC.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudRMC.Name = "nudRMC";
            this.nudRMC.Size = new System.Drawing.Size(60, 22);
            this.nudRMC.TabIndex = 9;
            this.nudRMC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblVTG
            // 
            this.lblVTG.Location = new System.Drawing.Point(12, 144);
            this.lblVTG.Name = "lblVTG";
            this.lblVTG.Size = new System.Drawing.Size(40, 20);
            this.lblVTG.TabIndex = 10;
            this.lblVTG.Text = "VTG";
            // 
            // nudVTG
            // 
            this.nudVTG.Location = new System.Drawing.Point(58, 142);
            this.nudVTG.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudVTG.Name = "nudVTG";
            this.nudVTG.Size = new System.Drawing.Size(60, 22);
            this.nudVTG.TabIndex = 11;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 170);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(106, 23);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 205);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.nudGGA);
            this.Controls.Add(this.lblGGA);
            this.Controls.Add(this.nudGLL);
            this.Controls.Add(this.lblGLL);
            this.Controls.Add(this.nudGSA);
            this.Controls.Add(this.lblGSA);
            this.Controls.Add(this.nudGSV);
            this.Controls.Add(this.lblGSV);
            this.Controls.Add(this.nudRMC);
            this.Controls.Add(this.lblRMC);
            this.Controls.Add(this.nudVTG);
            this.Controls.Add(this.lblVTG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NMEA Rate";
            ((System.ComponentModel.ISupportInitialize)(this.nudGGA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGLL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRMC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVTG)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGGA;
        private System.Windows.Forms.NumericUpDown nudGGA;
        private System.Windows.Forms.Label lblGLL;
        private System.Windows.Forms.NumericUpDown nudGLL;
        private System.Windows.Forms.Label lblGSA;
        private System.Windows.Forms.NumericUpDown nudGSA;
        private System.Windows.Forms.Label lblGSV;
        private System.Windows.Forms.NumericUpDown nudGSV;
        private System.Windows.Forms.Label lblRMC;
        private System.Windows.Forms.NumericUpDown nudRMC;
        private System.Windows.Forms.Label lblVTG;
        private System.Windows.Forms.NumericUpDown nudVTG;
        private System.Windows.Forms.Button btnSend;
    }
}

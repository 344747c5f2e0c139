namespace ClientWin
{
    partial class MainForm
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
            this.displayTextBox = new System.Windows.Forms.TextBox();
            this.chkUseSerial = new System.Windows.Forms.CheckBox();
            this.lblData = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCopyLog = new System.Windows.Forms.Button();
            this.btnOpenConfig = new System.Windows.Forms.Button();
            this.chkLogEnabled = new System.Windows.Forms.CheckBox();
            this.chkSendNewline = new System.Windows.Forms.CheckBox();
            this.chkSendOnlyAzEl = new System.Windows.Forms.CheckBox();
            this.CmboPorts = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // displayTextBox
            // 
            this.displayTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayTextBox.BackColor = System.Drawing.Color.White;
            this.displayTextBox.Location = new System.Drawing.Point(11, 24);
            this.displayTextBox.Name = "displayTextBox";
            this.displayTextBox.ReadOnly = true;
            this.displayTextBox.Size = new System.Drawing.Size(444, 20);
            this.displayTextBox.TabIndex = 0;
            this.displayTextBox.Text = "Waiting for DDE server to send data...";
            // 
            // chkUseSerial
            // 
            this.chkUseSerial.AutoSize = true;
            this.chkUseSerial.Location = new System.Drawing.Point(11, 50);
            this.chkUseSerial.Name = "chkUseSerial";
            this.chkUseSerial.Size = new System.Drawing.Size(90, 17);
            this.chkUseSerial.TabIndex = 1;
            this.chkUseSerial.Text = "Send to serial";
            this.chkUseSerial.UseVisualStyleBackColor = true;
            this.chkUseSerial.CheckedChanged += new System.EventHandler(this.chkUseSerial_CheckedChanged);
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(8, 8);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(83, 13);
            this.lblData.TabIndex = 2;
            this.lblData.Text = "String from DDE";
            // 
            // txtLog
            // 
            this.txtLog.AcceptsReturn = true;
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(11, 198);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(444, 103);
            this.txtLog.TabIndex = 3;
            this.txtLog.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Log";
            // 
            // btnCopyLog
            // 
            this.btnCopyLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyLog.Location = new System.Drawing.Point(351, 169);
            this.btnCopyLog.Name = "btnCopyLog";
            this.btnCopyLog.Size = new System.Drawing.Size(104, 23);
            this.btnCopyLog.TabIndex = 5;
            this.btnCopyLog.Text = "Copy log";
            this.btnCopyLog.UseVisualStyleBackColor = true;
            this.btnCopyLog.Click += new System.EventHandler(this.btnCopyLog_Click);
            // 
            // btnOpenConfig
            // 
            this.btnOpenConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenConfig.Location = new System.Drawing.Point(351, 50);
            this.btnOpenConfig.Name = "btnOpenConfig";
            this.btnOpenConfig.Size = new System.Drawing.Size(104, 46);
            this.btnOpenConfig.TabIndex = 6;
            this.btnOpenConfig.Text = "Open config file for additional options";
            this.btnOpenConfig.UseVisualStyleBackColor = true;
            this.btnOpenConfig.Click += new System.EventHandler(this.btnOpenConfig_Click);
            // 
            // chkLogEnabled
            // 
            this.chkLogEnabled.AutoSize = true;
            this.chkLogEnabled.Location = new System.Drawing.Point(42, 169);
            this.chkLogEnabled.Name = "chkLogEnabled";
            this.chkLogEnabled.Size = new System.Drawing.Size(96, 17);
            this.chkLogEnabled.TabIndex = 7;
            this.chkLogEnabled.Text = "Enable logging";
            this.chkLogEnabled.UseVisualStyleBackColor = true;
            this.chkLogEnabled.CheckedChanged += new System.EventHandler(this.chkLogEnabled_CheckedChanged);
            // 
            // chkSendNewline
            // 
            this.chkSendNewline.AutoSize = true;
            this.chkSendNewline.Location = new System.Drawing.Point(11, 73);
            this.chkSendNewline.Name = "chkSendNewline";
            this.chkSendNewline.Size = new System.Drawing.Size(90, 17);
            this.chkSendNewline.TabIndex = 8;
            this.chkSendNewline.Text = "Send newline";
            this.chkSendNewline.UseVisualStyleBackColor = true;
            this.chkSendNewline.CheckedChanged += new System.EventHandler(this.chkSendNewline_CheckedChanged);
            // 
            // chkSendOnlyAzEl
            // 
            this.chkSendOnlyAzEl.AutoSize = true;
            this.chkSendOnlyAzEl.Location = new System.Drawing.Point(11, 96);
            this.chkSendOnlyAzEl.Name = "chkSendOnlyAzEl";
            this.chkSendOnlyAzEl.Size = new System.Drawing.Size(112, 17);
            this.chkSendOnlyAzEl.TabIndex = 9;
            this.chkSendOnlyAzEl.Text = "Split out Az and El";
            this.chkSendOnlyAzEl.UseVisualStyleBackColor = true;
            this.chkSendOnlyAzEl.CheckedChanged += new System.EventHandler(this.chkSendOnlyAzEl_CheckedChanged);
            // 
            // CmboPorts
            // 
            this.CmboPorts.FormattingEnabled = true;
            this.CmboPorts.Location = new System.Drawing.Point(107, 48);
            this.CmboPorts.Name = "CmboPorts";
            this.CmboPorts.Size = new System.Drawing.Size(121, 21);
            this.CmboPorts.TabIndex = 10;
            this.CmboPorts.SelectedIndexChanged += new System.EventHandler(this.CmboPorts_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 312);
            this.Controls.Add(this.CmboPorts);
            this.Controls.Add(this.chkSendOnlyAzEl);
            this.Controls.Add(this.chkSendNewline);
            this.Controls.Add(this.chkLogEnabled);
            this.Controls.Add(this.btnOpenConfig);
            this.Controls.Add(this.btnCopyLog);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.chkUseSerial);
            this.Controls.Add(this.displayTextBox);
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Text = "DDE Client";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox displayTextBox;
        private System.Windows.Forms.CheckBox chkUseSerial;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.Button btnOpenConfig;
        private System.Windows.Forms.CheckBox chkLogEnabled;
        private System.Windows.Forms.CheckBox chkSendNewline;
        private System.Windows.Forms.CheckBox chkSendOnlyAzEl;
        private System.Windows.Forms.ComboBox CmboPorts;
    }
}

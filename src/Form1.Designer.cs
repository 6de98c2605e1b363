namespace FirmwareUpdateTool_OnePort
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.StartButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.processLabel = new System.Windows.Forms.Label();
            this.DevInfoLabel = new System.Windows.Forms.Label();
            this.NetStatusLabel = new System.Windows.Forms.Label();
            this.SDVerLabel = new System.Windows.Forms.Label();
            this.ServerVerLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.downloadFileBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.label5 = new System.Windows.Forms.Label();
            this.releaseDateLabel = new System.Windows.Forms.Label();
            this.checkHWBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainBackgroundWorker
            // 
            this.mainBackgroundWorker.WorkerReportsProgress = true;
            this.mainBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mainBackgroundWorker_DoWork);
            this.mainBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.mainBackgroundWorker_ProgressChanged);
            this.mainBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mainBackgroundWorker_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(39, 407);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(699, 22);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 3;
            // 
            // StartButton
            // 
            this.StartButton.BackColor = System.Drawing.Color.Transparent;
            this.StartButton.BackgroundImage = global::FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_button01;
            this.StartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.StartButton.FlatAppearance.BorderSize = 0;
            this.StartButton.Font = new System.Drawing.Font("Calibri", 16F);
            this.StartButton.Location = new System.Drawing.Point(293, 451);
            this.StartButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(179, 28);
            this.StartButton.TabIndex = 4;
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(114, 224);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Device info:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(114, 316);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 23);
            this.label2.TabIndex = 8;
            this.label2.Text = "Internet Connection:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(114, 347);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(177, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Current F/W Version:";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(114, 256);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 23);
            this.label4.TabIndex = 10;
            this.label4.Text = "Latest F/W Version:";
            // 
            // processLabel
            // 
            this.processLabel.AutoSize = true;
            this.processLabel.BackColor = System.Drawing.Color.Transparent;
            this.processLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.processLabel.Location = new System.Drawing.Point(405, 380);
            this.processLabel.Name = "processLabel";
            this.processLabel.Size = new System.Drawing.Size(0, 23);
            this.processLabel.TabIndex = 11;
            this.processLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DevInfoLabel
            // 
            this.DevInfoLabel.AutoSize = true;
            this.DevInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.DevInfoLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.DevInfoLabel.Location = new System.Drawing.Point(222, 224);
            this.DevInfoLabel.Name = "DevInfoLabel";
            this.DevInfoLabel.Size = new System.Drawing.Size(0, 23);
            this.DevInfoLabel.TabIndex = 12;
            this.DevInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NetStatusLabel
            // 
            this.NetStatusLabel.AutoSize = true;
            this.NetStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.NetStatusLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.NetStatusLabel.Location = new System.Drawing.Point(255, 316);
            this.NetStatusLabel.Name = "NetStatusLabel";
            this.NetStatusLabel.Size = new System.Drawing.Size(0, 23);
            this.NetStatusLabel.TabIndex = 13;
            this.NetStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SDVerLabel
            // 
            this.SDVerLabel.AutoSize = true;
            this.SDVerLabel.BackColor = System.Drawing.Color.Transparent;
            this.SDVerLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.SDVerLabel.Location = new System.Drawing.Point(267, 347);
            this.SDVerLabel.Name = "SDVerLabel";
            this.SDVerLabel.Size = new System.Drawing.Size(0, 23);
            this.SDVerLabel.TabIndex = 14;
            this.SDVerLabel.Visible = false;
            // 
            // ServerVerLabel
            // 
            this.ServerVerLabel.AutoSize = true;
            this.ServerVerLabel.BackColor = System.Drawing.Color.Transparent;
            this.ServerVerLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.ServerVerLabel.Location = new System.Drawing.Point(243, 256);
            this.ServerVerLabel.Name = "ServerVerLabel";
            this.ServerVerLabel.Size = new System.Drawing.Size(0, 23);
            this.ServerVerLabel.TabIndex = 15;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(459, 120);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(241, 266);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.LogoPictureBox.Image = global::FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_bg02;
            this.LogoPictureBox.Location = new System.Drawing.Point(-9, 0);
            this.LogoPictureBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(801, 83);
            this.LogoPictureBox.TabIndex = 0;
            this.LogoPictureBox.TabStop = false;
            // 
            // downloadFileBackgroundWorker
            // 
            this.downloadFileBackgroundWorker.WorkerReportsProgress = true;
            this.downloadFileBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.downloadFileBackgroundWorker_DoWork);
            this.downloadFileBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.downloadFileBackgroundWorker_ProgressChanged);
            this.downloadFileBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.downloadFileBackgroundWorker_RunWorkerCompleted);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(114, 284);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 23);
            this.label5.TabIndex = 16;
            this.label5.Text = "Release Date:";
            // 
            // releaseDateLabel
            // 
            this.releaseDateLabel.AutoSize = true;
            this.releaseDateLabel.BackColor = System.Drawing.Color.Transparent;
            this.releaseDateLabel.Font = new System.Drawing.Font("Calibri", 14F);
            this.releaseDateLabel.Location = new System.Drawing.Point(233, 284);
            this.releaseDateLabel.Name = "releaseDateLabel";
            this.releaseDateLabel.Size = new System.Drawing.Size(0, 23);
            this.releaseDateLabel.TabIndex = 17;
            // 
            // checkHWBackgroundWorker
            // 
            this.checkHWBackgroundWorker.WorkerReportsProgress = true;
            this.checkHWBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.checkHWBackgroundWorker_DoWork);
            this.checkHWBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.checkHWBackgroundWorker_ProgressChanged);
            this.checkHWBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.checkHWBackgroundWorker_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_bg01;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(783, 496);
            this.Controls.Add(this.releaseDateLabel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ServerVerLabel);
            this.Controls.Add(this.SDVerLabel);
            this.Controls.Add(this.NetStatusLabel);
            this.Controls.Add(this.DevInfoLabel);
            this.Controls.Add(this.processLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.LogoPictureBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galvonia Wi-Fi SD Firmware Update Tool v1.7";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker mainBackgroundWorker;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label processLabel;
        private System.Windows.Forms.Label DevInfoLabel;
        private System.Windows.Forms.Label NetStatusLabel;
        private System.Windows.Forms.Label SDVerLabel;
        private System.Windows.Forms.Label ServerVerLabel;
        private System.ComponentModel.BackgroundWorker downloadFileBackgroundWorker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label releaseDateLabel;
        private System.ComponentModel.BackgroundWorker checkHWBackgroundWorker;
    }
}

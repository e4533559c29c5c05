namespace DisableKeyboard
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ButtonConfirm = new System.Windows.Forms.Button();
            this.LabelAnzeige = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkLabelUnlock = new System.Windows.Forms.LinkLabel();
            textBoxVidPid = new System.Windows.Forms.TextBox();
            textBoxVendor = new System.Windows.Forms.TextBox();
            linkLabelMoreInfo = new System.Windows.Forms.LinkLabel();


            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonConfirm
            // 
            this.ButtonConfirm.Location = new System.Drawing.Point(245, 291);
            this.ButtonConfirm.Name = "ButtonConfirm";
            this.ButtonConfirm.Size = new System.Drawing.Size(114, 35);
            this.ButtonConfirm.TabIndex = 0;
            this.ButtonConfirm.Text = "Bestätigen";
            this.ButtonConfirm.UseVisualStyleBackColor = true;
            this.ButtonConfirm.Click += new System.EventHandler(this.ButtonConfirm_Click);
            // 
            // LabelAnzeige
            // 
            this.LabelAnzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAnzeige.ForeColor = System.Drawing.Color.White;
            this.LabelAnzeige.Location = new System.Drawing.Point(56, 88);
            this.LabelAnzeige.Name = "LabelAnzeige";
            this.LabelAnzeige.Size = new System.Drawing.Size(392, 149);
            this.LabelAnzeige.TabIndex = 3;
            this.LabelAnzeige.Text = "Es wurde ein unbekannter USB-Massenspeicher...";
            this.LabelAnzeige.Click += new System.EventHandler(this.LabelAnzeige_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.ForeColor = System.Drawing.Color.White;
            this.labelWarning.Location = new System.Drawing.Point(56, 54);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(95, 24);
            this.labelWarning.TabIndex = 4;
            this.labelWarning.Text = "Warnung";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(477, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(52, 163);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // linkLabelUnlock
            // 
            this.linkLabelUnlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelUnlock.LinkColor = System.Drawing.Color.White;
            this.linkLabelUnlock.Location = new System.Drawing.Point(429, 208);
            this.linkLabelUnlock.Name = "linkLabelUnlock";
            this.linkLabelUnlock.Size = new System.Drawing.Size(148, 46);
            this.linkLabelUnlock.TabIndex = 6;
            this.linkLabelUnlock.TabStop = true;
            this.linkLabelUnlock.Text = "Freischalten";
            this.linkLabelUnlock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelUnlock.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnlock_LinkClicked);

            // 
            // textBoxVidPid
            // 
            textBoxVidPid.BackColor = System.Drawing.SystemColors.Highlight;
            textBoxVidPid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxVidPid.Location = new System.Drawing.Point(61, 260);
            textBoxVidPid.Name = "textBoxVidPid";
            textBoxVidPid.ReadOnly = true;
            textBoxVidPid.Size = new System.Drawing.Size(386, 13);
            textBoxVidPid.TabIndex = 7;
            textBoxVidPid.Text = "abc";
            textBoxVidPid.WordWrap = false;

            // 
            // textBoxVendor
            // 
            textBoxVendor.BackColor = System.Drawing.SystemColors.Highlight;
            textBoxVendor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxVendor.Location = new System.Drawing.Point(61, 241);
            textBoxVendor.Name = "textBoxVendor";
            textBoxVendor.ReadOnly = true;
            textBoxVendor.Size = new System.Drawing.Size(358, 13);
            textBoxVendor.TabIndex = 9;
            textBoxVendor.Text = "Device";
            textBoxVendor.WordWrap = false;


            // 
            // linkLabelMoreInfo
            // 
            linkLabelMoreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            linkLabelMoreInfo.LinkColor = System.Drawing.Color.White;
            linkLabelMoreInfo.Location = new System.Drawing.Point(430, 275);
            linkLabelMoreInfo.Name = "linkLabelMoreInfo";
            linkLabelMoreInfo.Size = new System.Drawing.Size(144, 63);
            linkLabelMoreInfo.TabIndex = 10;
            linkLabelMoreInfo.TabStop = true;
            linkLabelMoreInfo.Text = "Weitere Informationen im Intranet";
            linkLabelMoreInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            linkLabelMoreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreInfo_LinkClicked);


            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(599, 362);
            this.Controls.Add(linkLabelMoreInfo);
            this.Controls.Add(textBoxVendor);
            this.Controls.Add(textBoxVidPid);
            this.Controls.Add(this.linkLabelUnlock);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.LabelAnzeige);
            this.Controls.Add(this.ButtonConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "USB-Massenspeicher";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ButtonConfirm;
        private System.Windows.Forms.Label LabelAnzeige;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabelUnlock;
        System.Windows.Forms.TextBox textBoxVidPid;
        System.Windows.Forms.TextBox textBoxVendor;
        System.Windows.Forms.LinkLabel linkLabelMoreInfo;
    }
}

namespace Galritro.UI
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pcbLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDiv = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblData1 = new System.Windows.Forms.Label();
            this.lblData3 = new System.Windows.Forms.Label();
            this.lblData2 = new System.Windows.Forms.Label();
            this.lblAddy5 = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblAddy4 = new System.Windows.Forms.Label();
            this.lblAddy2 = new System.Windows.Forms.Label();
            this.lblAddy3 = new System.Windows.Forms.Label();
            this.lblAddy1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pcbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 348);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 13);
            this.lblVersion.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(195, 343);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Ok";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pcbLogo
            // 
            this.pcbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pcbLogo.Image")));
            this.pcbLogo.Location = new System.Drawing.Point(0, 0);
            this.pcbLogo.Name = "pcbLogo";
            this.pcbLogo.Size = new System.Drawing.Size(282, 142);
            this.pcbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pcbLogo.TabIndex = 5;
            this.pcbLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(12, 257);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(258, 2);
            this.label1.TabIndex = 17;
            // 
            // lblDiv
            // 
            this.lblDiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiv.Location = new System.Drawing.Point(15, 174);
            this.lblDiv.Name = "lblDiv";
            this.lblDiv.Size = new System.Drawing.Size(255, 2);
            this.lblDiv.TabIndex = 18;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.Location = new System.Drawing.Point(12, 151);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(67, 13);
            this.lblProductName.TabIndex = 12;
            this.lblProductName.Text = "Galritro PSD";
            // 
            // lblData1
            // 
            this.lblData1.AutoSize = true;
            this.lblData1.Location = new System.Drawing.Point(12, 266);
            this.lblData1.Name = "lblData1";
            this.lblData1.Size = new System.Drawing.Size(110, 13);
            this.lblData1.TabIndex = 14;
            this.lblData1.Text = "Phone: +00 555 0100";
            // 
            // lblData3
            // 
            this.lblData3.AutoSize = true;
            this.lblData3.Location = new System.Drawing.Point(12, 292);
            this.lblData3.Name = "lblData3";
            this.lblData3.Size = new System.Drawing.Size(146, 13);
            this.lblData3.TabIndex = 16;
            this.lblData3.Text = "Email: support@bluefin.example";
            // 
            // lblData2
            // 
            this.lblData2.AutoSize = true;
            this.lblData2.Location = new System.Drawing.Point(12, 279);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(102, 13);
            this.lblData2.TabIndex = 15;
            this.lblData2.Text = "Fax: +00 555 0101";
            // 
            // lblAddy5
            // 
            this.lblAddy5.AutoSize = true;
            this.lblAddy5.Location = new System.Drawing.Point(12, 234);
            this.lblAddy5.Name = "lblAddy5";
            this.lblAddy5.Size = new System.Drawing.Size(0, 13);
            this.lblAddy5.TabIndex = 7;
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(12, 316);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(178, 13);
            this.lblCompanyName.TabIndex = 6;
            this.lblCompanyName.Text = "Bluefin Signal Works";
            this.lblCompanyName.UseMnemonic = false;
            // 
            // lblAddy4
            // 
            this.lblAddy4.AutoSize = true;
            this.lblAddy4.Location = new System.Drawing.Point(12, 221);
            this.lblAddy4.Name = "lblAddy4";
            this.lblAddy4.Size = new System.Drawing.Size(74, 13);
            this.lblAddy4.TabIndex = 11;
            this.lblAddy4.Text = "Exampleland.";
            // 
            // lblAddy2
            // 
            this.lblAddy2.AutoSize = true;
            this.lblAddy2.Location = new System.Drawing.Point(12, 195);
            this.lblAddy2.Name = "lblAddy2";
            this.lblAddy2.Size = new System.Drawing.Size(105, 13);
            this.lblAddy2.TabIndex = 10;
            this.lblAddy2.Text = "1 Sample Road.";
            // 
            // lblAddy3
            // 
            this.lblAddy3.AutoSize = true;
            this.lblAddy3.Location = new System.Drawing.Point(12, 208);
            this.lblAddy3.Name = "lblAddy3";
            this.lblAddy3.Size = new System.Drawing.Size(96, 13);
            this.lblAddy3.TabIndex = 9;
            this.lblAddy3.Text = "Sampletown 0000.";
            // 
            // lblAddy1
            // 
            this.lblAddy1.AutoSize = true;
            this.lblAddy1.Location = new System.Drawing.Point(12, 182);
            this.lblAddy1.Name = "lblAddy1";
            this.lblAddy1.Size = new System.Drawing.Size(178, 13);
            this.lblAddy1.TabIndex = 8;
            this.lblAddy1.Text = "Bluefin Signal Works";
            this.lblAddy1.UseMnemonic = false;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(12, 338);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(258, 2);
            this.label2.TabIndex = 17;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 377);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDiv);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblData1);
            this.Controls.Add(this.lblData3);
            this.Controls.Add(this.lblData2);
            this.Controls.Add(this.lblAddy5);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lblAddy4);
            this.Controls.Add(this.lblAddy2);
            this.Controls.Add(this.lblAddy3);
            this.Controls.Add(this.lblAddy1);
            this.Controls.Add(this.pcbLogo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About Galritro 12-86 PSD";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AboutForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pcbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox pcbLogo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDiv;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblData1;
        private System.Windows.Forms.Label lblData3;
        private System.Windows.Forms.Label lblData2;
        private System.Windows.Forms.Label lblAddy5;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblAddy4;
        private System.Windows.Forms.Label lblAddy2;
        private System.Windows.Forms.Label lblAddy3;
        private System.Windows.Forms.Label lblAddy1;
        private System.Windows.Forms.Label label2;
    }
}

namespace Galritro.UI
{
    partial class ConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.lblModel = new System.Windows.Forms.Label();
            this.lblProgMode = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblPreambleBitLength = new System.Windows.Forms.Label();
            this.nudPreambleBitLength = new System.Windows.Forms.NumericUpDown();
            this.lblTickInterval = new System.Windows.Forms.Label();
            this.nudTickInterval = new System.Windows.Forms.NumericUpDown();
            this.pnlLightOptions = new System.Windows.Forms.Panel();
            this.cmbProgMode = new System.Windows.Forms.ComboBox();
            this.lblPorts = new System.Windows.Forms.Label();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.grpRicCodes = new System.Windows.Forms.GroupBox();
            this.lblRicCodeInfo = new System.Windows.Forms.Label();
            this.lblRic4 = new System.Windows.Forms.Label();
            this.lblRic3 = new System.Windows.Forms.Label();
            this.lblRic2 = new System.Windows.Forms.Label();
            this.lblRic1 = new System.Windows.Forms.Label();
            this.txtRic4 = new System.Windows.Forms.TextBox();
            this.txtRic3 = new System.Windows.Forms.TextBox();
            this.txtRic2 = new System.Windows.Forms.TextBox();
            this.txtRic1 = new System.Windows.Forms.TextBox();
            this.lblUnitID = new System.Windows.Forms.Label();
            this.cmbUnitID = new System.Windows.Forms.ComboBox();
            this.lblPagerType = new System.Windows.Forms.Label();
            this.cmbPagerType = new System.Windows.Forms.ComboBox();
            this.pnlV5500Controls = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreambleBitLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickInterval)).BeginInit();
            this.pnlLightOptions.SuspendLayout();
            this.grpRicCodes.SuspendLayout();
            this.pnlV5500Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(12, 41);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(39, 13);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "Model:";
            // 
            // lblProgMode
            // 
            this.lblProgMode.AutoSize = true;
            this.lblProgMode.Location = new System.Drawing.Point(12, 69);
            this.lblProgMode.Name = "lblProgMode";
            this.lblProgMode.Size = new System.Drawing.Size(101, 13);
            this.lblProgMode.TabIndex = 0;
            this.lblProgMode.Text = "Programming Mode:";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(154, 299);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnBtnOk_Click);
            // 
            // lblPreambleBitLength
            // 
            this.lblPreambleBitLength.AutoSize = true;
            this.lblPreambleBitLength.Location = new System.Drawing.Point(-3, 2);
            this.lblPreambleBitLength.Name = "lblPreambleBitLength";
            this.lblPreambleBitLength.Size = new System.Drawing.Size(105, 13);
            this.lblPreambleBitLength.TabIndex = 0;
            this.lblPreambleBitLength.Text = "Preamble Bit Length:";
            // 
            // nudPreambleBitLength
            // 
            this.nudPreambleBitLength.Location = new System.Drawing.Point(113, 0);
            this.nudPreambleBitLength.Name = "nudPreambleBitLength";
            this.nudPreambleBitLength.Size = new System.Drawing.Size(55, 20);
            this.nudPreambleBitLength.TabIndex = 4;
            // 
            // lblTickInterval
            // 
            this.lblTickInterval.AutoSize = true;
            this.lblTickInterval.Location = new System.Drawing.Point(-3, 28);
            this.lblTickInterval.Name = "lblTickInterval";
            this.lblTickInterval.Size = new System.Drawing.Size(69, 13);
            this.lblTickInterval.TabIndex = 0;
            this.lblTickInterval.Text = "Tick Interval:";
            // 
            // nudTickInterval
            // 
            this.nudTickInterval.Location = new System.Drawing.Point(113, 26);
            this.nudTickInterval.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudTickInterval.Name = "nudTickInterval";
            this.nudTickInterval.Size = new System.Drawing.Size(55, 20);
            this.nudTickInterval.TabIndex = 4;
            // 
            // pnlLightOptions
            // 
            this.pnlLightOptions.Controls.Add(this.lblPreambleBitLength);
            this.pnlLightOptions.Controls.Add(this.nudTickInterval);
            this.pnlLightOptions.Controls.Add(this.lblTickInterval);
            this.pnlLightOptions.Controls.Add(this.nudPreambleBitLength);
            this.pnlLightOptions.Enabled = false;
            this.pnlLightOptions.Location = new System.Drawing.Point(15, 93);
            this.pnlLightOptions.Name = "pnlLightOptions";
            this.pnlLightOptions.Size = new System.Drawing.Size(174, 48);
            this.pnlLightOptions.TabIndex = 5;
            // 
            // cmbProgMode
            // 
            this.cmbProgMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProgMode.FormattingEnabled = true;
            this.cmbProgMode.Items.AddRange(new object[] {
            "Serial",
            "Light"});
            this.cmbProgMode.Location = new System.Drawing.Point(128, 66);
            this.cmbProgMode.Name = "cmbProgMode";
            this.cmbProgMode.Size = new System.Drawing.Size(71, 21);
            this.cmbProgMode.TabIndex = 6;
            this.cmbProgMode.SelectedIndexChanged += new System.EventHandler(this.OnCmbProgMode_SelectedIndexChanged);
            // 
            // lblPorts
            // 
            this.lblPorts.AutoSize = true;
            this.lblPorts.Location = new System.Drawing.Point(12, 15);
            this.lblPorts.Name = "lblPorts";
            this.lblPorts.Size = new System.Drawing.Size(56, 13);
            this.lblPorts.TabIndex = 0;
            this.lblPorts.Text = "COM Port:";
            // 
            // cmbPorts
            // 
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(128, 12);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(71, 21);
            this.cmbPorts.TabIndex = 6;
            this.cmbPorts.SelectedIndexChanged += new System.EventHandler(this.OnCmbPorts_SelectedIndexChanged);
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Items.AddRange(new object[] {
            "12-86-0000",
            "12-86-5000",
            "12-86-5500"});
            this.cmbModel.Location = new System.Drawing.Point(128, 39);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(101, 21);
            this.cmbModel.TabIndex = 8;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.OnCmbModel_SelectedIndexChanged);
            // 
            // grpRicCodes
            // 
            this.grpRicCodes.Controls.Add(this.lblRicCodeInfo);
            this.grpRicCodes.Controls.Add(this.lblRic4);
            this.grpRicCodes.Controls.Add(this.lblRic3);
            this.grpRicCodes.Controls.Add(this.lblRic2);
            this.grpRicCodes.Controls.Add(this.lblRic1);
            this.grpRicCodes.Controls.Add(this.txtRic4);
            this.grpRicCodes.Controls.Add(this.txtRic3);
            this.grpRicCodes.Controls.Add(this.txtRic2);
            this.grpRicCodes.Controls.Add(this.txtRic1);
            this.grpRicCodes.Enabled = false;
            this.grpRicCodes.Location = new System.Drawing.Point(15, 197);
            this.grpRicCodes.Name = "grpRicCodes";
            this.grpRicCodes.Size = new System.Drawing.Size(214, 96);
            this.grpRicCodes.TabIndex = 9;
            this.grpRicCodes.TabStop = false;
            this.grpRicCodes.Text = "RIC Codes";
            // 
            // lblRicCodeInfo
            // 
            this.lblRicCodeInfo.AutoSize = true;
            this.lblRicCodeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRicCodeInfo.Location = new System.Drawing.Point(13, 18);
            this.lblRicCodeInfo.Name = "lblRicCodeInfo";
            this.lblRicCodeInfo.Size = new System.Drawing.Size(197, 12);
            this.lblRicCodeInfo.TabIndex = 2;
            this.lblRicCodeInfo.Text = "RIC codes must be 7 digits. 0000000 - 2000000";
            // 
            // lblRic4
            // 
            this.lblRic4.AutoSize = true;
            this.lblRic4.Location = new System.Drawing.Point(110, 66);
            this.lblRic4.Name = "lblRic4";
            this.lblRic4.Size = new System.Drawing.Size(16, 13);
            this.lblRic4.TabIndex = 1;
            this.lblRic4.Text = "4.";
            // 
            // lblRic3
            // 
            this.lblRic3.AutoSize = true;
            this.lblRic3.Location = new System.Drawing.Point(110, 40);
            this.lblRic3.Name = "lblRic3";
            this.lblRic3.Size = new System.Drawing.Size(16, 13);
            this.lblRic3.TabIndex = 1;
            this.lblRic3.Text = "3.";
            // 
            // lblRic2
            // 
            this.lblRic2.AutoSize = true;
            this.lblRic2.Location = new System.Drawing.Point(12, 66);
            this.lblRic2.Name = "lblRic2";
            this.lblRic2.Size = new System.Drawing.Size(16, 13);
            this.lblRic2.TabIndex = 1;
            this.lblRic2.Text = "2.";
            // 
            // lblRic1
            // 
            this.lblRic1.AutoSize = true;
            this.lblRic1.Location = new System.Drawing.Point(12, 40);
            this.lblRic1.Name = "lblRic1";
            this.lblRic1.Size = new System.Drawing.Size(16, 13);
            this.lblRic1.TabIndex = 1;
            this.lblRic1.Text = "1.";
            // 
            // txtRic4
            // 
            this.txtRic4.Location = new System.Drawing.Point(132, 63);
            this.txtRic4.MaxLength = 7;
            this.txtRic4.Name = "txtRic4";
            this.txtRic4.Size = new System.Drawing.Size(68, 20);
            this.txtRic4.TabIndex = 0;
            this.txtRic4.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRic_Validating);
            // 
            // txtRic3
            // 
            this.txtRic3.Location = new System.Drawing.Point(132, 37);
            this.txtRic3.MaxLength = 7;
            this.txtRic3.Name = "txtRic3";
            this.txtRic3.Size = new System.Drawing.Size(68, 20);
            this.txtRic3.TabIndex = 0;
            this.txtRic3.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRic_Validating);
            // 
            // txtRic2
            // 
            this.txtRic2.Location = new System.Drawing.Point(34, 63);
            this.txtRic2.MaxLength = 7;
            this.txtRic2.Name = "txtRic2";
            this.txtRic2.Size = new System.Drawing.Size(68, 20);
            this.txtRic2.TabIndex = 0;
            this.txtRic2.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRic_Validating);
            // 
            // txtRic1
            // 
            this.txtRic1.Location = new System.Drawing.Point(34, 37);
            this.txtRic1.MaxLength = 7;
            this.txtRic1.Name = "txtRic1";
            this.txtRic1.Size = new System.Drawing.Size(68, 20);
            this.txtRic1.TabIndex = 0;
            this.txtRic1.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtRic_Validating);
            // 
            // lblUnitID
            // 
            this.lblUnitID.AutoSize = true;
            this.lblUnitID.Location = new System.Drawing.Point(-3, 5);
            this.lblUnitID.Name = "lblUnitID";
            this.lblUnitID.Size = new System.Drawing.Size(43, 13);
            this.lblUnitID.TabIndex = 10;
            this.lblUnitID.Text = "Unit ID:";
            // 
            // cmbUnitID
            // 
            this.cmbUnitID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitID.FormattingEnabled = true;
            this.cmbUnitID.Location = new System.Drawing.Point(113, 2);
            this.cmbUnitID.Name = "cmbUnitID";
            this.cmbUnitID.Size = new System.Drawing.Size(71, 21);
            this.cmbUnitID.TabIndex = 11;
            // 
            // lblPagerType
            // 
            this.lblPagerType.AutoSize = true;
            this.lblPagerType.Location = new System.Drawing.Point(-3, 31);
            this.lblPagerType.Name = "lblPagerType";
            this.lblPagerType.Size = new System.Drawing.Size(65, 13);
            this.lblPagerType.TabIndex = 12;
            this.lblPagerType.Text = "Pager Type:";
            // 
            // cmbPagerType
            // 
            this.cmbPagerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPagerType.FormattingEnabled = true;
            this.cmbPagerType.Items.AddRange(new object[] {
            "Alpha Numeric",
            "Numeric"});
            this.cmbPagerType.Location = new System.Drawing.Point(113, 29);
            this.cmbPagerType.Name = "cmbPagerType";
            this.cmbPagerType.Size = new System.Drawing.Size(101, 21);
            this.cmbPagerType.TabIndex = 13;
            // 
            // pnlV5500Controls
            // 
            this.pnlV5500Controls.Controls.Add(this.cmbUnitID);
            this.pnlV5500Controls.Controls.Add(this.cmbPagerType);
            this.pnlV5500Controls.Controls.Add(this.lblUnitID);
            this.pnlV5500Controls.Controls.Add(this.lblPagerType);
            this.pnlV5500Controls.Enabled = false;
            this.pnlV5500Controls.Location = new System.Drawing.Point(15, 145);
            this.pnlV5500Controls.Name = "pnlV5500Controls";
            this.pnlV5500Controls.Size = new System.Drawing.Size(217, 51);
            this.pnlV5500Controls.TabIndex = 14;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 331);
            this.Controls.Add(this.pnlV5500Controls);
            this.Controls.Add(this.grpRicCodes);
            this.Controls.Add(this.cmbModel);
            this.Controls.Add(this.cmbPorts);
            this.Controls.Add(this.cmbProgMode);
            this.Controls.Add(this.pnlLightOptions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.lblPorts);
            this.Controls.Add(this.lblProgMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "12-86 PSD Configuration";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnConfigForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnConfigForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudPreambleBitLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickInterval)).EndInit();
            this.pnlLightOptions.ResumeLayout(false);
            this.pnlLightOptions.PerformLayout();
            this.grpRicCodes.ResumeLayout(false);
            this.grpRicCodes.PerformLayout();
            this.pnlV5500Controls.ResumeLayout(false);
            this.pnlV5500Controls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblProgMode;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblPreambleBitLength;
        private System.Windows.Forms.NumericUpDown nudPreambleBitLength;
        private System.Windows.Forms.Label lblTickInterval;
        private System.Windows.Forms.NumericUpDown nudTickInterval;
        private System.Windows.Forms.Panel pnlLightOptions;
        private System.Windows.Forms.ComboBox cmbProgMode;
        private System.Windows.Forms.Label lblPorts;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.GroupBox grpRicCodes;
        private System.Windows.Forms.Label lblRic4;
        private System.Windows.Forms.Label lblRic3;
        private System.Windows.Forms.Label lblRic2;
        private System.Windows.Forms.Label lblRic1;
        private System.Windows.Forms.TextBox txtRic4;
        private System.Windows.Forms.TextBox txtRic3;
        private System.Windows.Forms.TextBox txtRic2;
        private System.Windows.Forms.TextBox txtRic1;
        private System.Windows.Forms.Label lblUnitID;
        private System.Windows.Forms.ComboBox cmbUnitID;
        private System.Windows.Forms.Label lblPagerType;
        private System.Windows.Forms.ComboBox cmbPagerType;
        private System.Windows.Forms.Panel pnlV5500Controls;
        private System.Windows.Forms.Label lblRicCodeInfo;
    }
}

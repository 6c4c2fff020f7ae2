namespace VEMEmailProviderConfigurator
{
    partial class Form1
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tbDirection = new System.Windows.Forms.TabControl();
            this.tbOut = new System.Windows.Forms.TabPage();
            this.cboBodyType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRefreshOutbound = new System.Windows.Forms.Button();
            this.btnUpdateOutbound = new System.Windows.Forms.Button();
            this.cboTxEncoding = new System.Windows.Forms.ComboBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboProfileOutbound = new System.Windows.Forms.ComboBox();
            this.tbIn = new System.Windows.Forms.TabPage();
            this.chkPromoteCCBCC = new System.Windows.Forms.CheckBox();
            this.btnRefreshInbound = new System.Windows.Forms.Button();
            this.btnUpdateInbound = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cboProfileInbound = new System.Windows.Forms.ComboBox();
            this.tbLicense = new System.Windows.Forms.TabPage();
            this.btnUpdateLicense = new System.Windows.Forms.Button();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrgId = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cboOrganization = new System.Windows.Forms.ComboBox();
            this.tbDirection.SuspendLayout();
            this.tbOut.SuspendLayout();
            this.tbIn.SuspendLayout();
            this.tbLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDirection
            // 
            this.tbDirection.Controls.Add(this.tbOut);
            this.tbDirection.Controls.Add(this.tbIn);
            this.tbDirection.Controls.Add(this.tbLicense);
            this.tbDirection.Location = new System.Drawing.Point(12, 12);
            this.tbDirection.Name = "tbDirection";
            this.tbDirection.SelectedIndex = 0;
            this.tbDirection.Size = new System.Drawing.Size(310, 342);
            this.tbDirection.TabIndex = 6;
            this.tbDirection.SelectedIndexChanged += new System.EventHandler(this.tbDirection_SelectedIndexChanged);
            // 
            // tbOut
            // 
            this.tbOut.Controls.Add(this.cboBodyType);
            this.tbOut.Controls.Add(this.label9);
            this.tbOut.Controls.Add(this.btnRefreshOutbound);
            this.tbOut.Controls.Add(this.btnUpdateOutbound);
            this.tbOut.Controls.Add(this.cboTxEncoding);
            this.tbOut.Controls.Add(this.textBox2);
            this.tbOut.Controls.Add(this.label3);
            this.tbOut.Controls.Add(this.textBox1);
            this.tbOut.Controls.Add(this.label2);
            this.tbOut.Controls.Add(this.label4);
            this.tbOut.Controls.Add(this.label1);
            this.tbOut.Controls.Add(this.cboProfileOutbound);
            this.tbOut.Location = new System.Drawing.Point(4, 22);
            this.tbOut.Name = "tbOut";
            this.tbOut.Padding = new System.Windows.Forms.Padding(3);
            this.tbOut.Size = new System.Drawing.Size(302, 316);
            this.tbOut.TabIndex = 0;
            this.tbOut.Text = "Outbound";
            this.tbOut.UseVisualStyleBackColor = true;
            // 
            // cboBodyType
            // 
            this.cboBodyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBodyType.FormattingEnabled = true;
            this.cboBodyType.Items.AddRange(new object[] {
            "HTML only",
            "Multipart (HTML+Plain)",
            "Plaintext only"});
            this.cboBodyType.Location = new System.Drawing.Point(17, 172);
            this.cboBodyType.Name = "cboBodyType";
            this.cboBodyType.Size = new System.Drawing.Size(176, 21);
            this.cboBodyType.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 156);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Body Type";
            // 
            // btnRefreshOutbound
            // 
            this.btnRefreshOutbound.Location = new System.Drawing.Point(211, 36);
            this.btnRefreshOutbound.Name = "btnRefreshOutbound";
            this.btnRefreshOutbound.Size = new System.Drawing.Size(73, 23);
            this.btnRefreshOutbound.TabIndex = 15;
            this.btnRefreshOutbound.Text = "Refresh";
            this.btnRefreshOutbound.UseVisualStyleBackColor = true;
            this.btnRefreshOutbound.Click += new System.EventHandler(this.btnRefreshOutbound_Click);
            // 
            // btnUpdateOutbound
            // 
            this.btnUpdateOutbound.Enabled = false;
            this.btnUpdateOutbound.Location = new System.Drawing.Point(111, 275);
            this.btnUpdateOutbound.Name = "btnUpdateOutbound";
            this.btnUpdateOutbound.Size = new System.Drawing.Size(173, 23);
            this.btnUpdateOutbound.TabIndex = 16;
            this.btnUpdateOutbound.Text = "Update Configuration";
            this.btnUpdateOutbound.UseVisualStyleBackColor = true;
            this.btnUpdateOutbound.Click += new System.EventHandler(this.UpdateConfig);
            // 
            // cboTxEncoding
            // 
            this.cboTxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTxEncoding.FormattingEnabled = true;
            this.cboTxEncoding.Items.AddRange(new object[] {
            "QuotedPrintable",
            "Base64"});
            this.cboTxEncoding.Location = new System.Drawing.Point(17, 217);
            this.cboTxEncoding.Name = "cboTxEncoding";
            this.cboTxEncoding.Size = new System.Drawing.Size(176, 21);
            this.cboTxEncoding.TabIndex = 14;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(17, 133);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(267, 20);
            this.textBox2.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Encrypting Certificate Serial Number";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(17, 86);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(267, 20);
            this.textBox1.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Signing Certificate Serial Number";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 201);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Transfer Encoding";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "SMTP Profile to Override";
            // 
            // cboProfileOutbound
            // 
            this.cboProfileOutbound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfileOutbound.FormattingEnabled = true;
            this.cboProfileOutbound.Location = new System.Drawing.Point(17, 38);
            this.cboProfileOutbound.Name = "cboProfileOutbound";
            this.cboProfileOutbound.Size = new System.Drawing.Size(188, 21);
            this.cboProfileOutbound.TabIndex = 6;
            this.cboProfileOutbound.SelectedIndexChanged += new System.EventHandler(this.cboProfile_SelectedIndexChanged);
            // 
            // tbIn
            // 
            this.tbIn.Controls.Add(this.chkPromoteCCBCC);
            this.tbIn.Controls.Add(this.btnRefreshInbound);
            this.tbIn.Controls.Add(this.btnUpdateInbound);
            this.tbIn.Controls.Add(this.label5);
            this.tbIn.Controls.Add(this.cboProfileInbound);
            this.tbIn.Location = new System.Drawing.Point(4, 22);
            this.tbIn.Name = "tbIn";
            this.tbIn.Padding = new System.Windows.Forms.Padding(3);
            this.tbIn.Size = new System.Drawing.Size(302, 316);
            this.tbIn.TabIndex = 1;
            this.tbIn.Text = "Inbound";
            this.tbIn.UseVisualStyleBackColor = true;
            // 
            // chkPromoteCCBCC
            // 
            this.chkPromoteCCBCC.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.chkPromoteCCBCC.AutoSize = true;
            this.chkPromoteCCBCC.Location = new System.Drawing.Point(18, 66);
            this.chkPromoteCCBCC.Name = "chkPromoteCCBCC";
            this.chkPromoteCCBCC.Size = new System.Drawing.Size(134, 17);
            this.chkPromoteCCBCC.TabIndex = 21;
            this.chkPromoteCCBCC.Text = "Promote CC, BCC > To";
            this.chkPromoteCCBCC.UseVisualStyleBackColor = true;
            // 
            // btnRefreshInbound
            // 
            this.btnRefreshInbound.Location = new System.Drawing.Point(212, 36);
            this.btnRefreshInbound.Name = "btnRefreshInbound";
            this.btnRefreshInbound.Size = new System.Drawing.Size(73, 23);
            this.btnRefreshInbound.TabIndex = 19;
            this.btnRefreshInbound.Text = "Refresh";
            this.btnRefreshInbound.UseVisualStyleBackColor = true;
            this.btnRefreshInbound.Click += new System.EventHandler(this.btnRefreshInbound_Click);
            // 
            // btnUpdateInbound
            // 
            this.btnUpdateInbound.Enabled = false;
            this.btnUpdateInbound.Location = new System.Drawing.Point(112, 275);
            this.btnUpdateInbound.Name = "btnUpdateInbound";
            this.btnUpdateInbound.Size = new System.Drawing.Size(173, 23);
            this.btnUpdateInbound.TabIndex = 20;
            this.btnUpdateInbound.Text = "Update Configuration";
            this.btnUpdateInbound.UseVisualStyleBackColor = true;
            this.btnUpdateInbound.Click += new System.EventHandler(this.UpdateConfig);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "POP3 Profile to Override";
            // 
            // cboProfileInbound
            // 
            this.cboProfileInbound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfileInbound.FormattingEnabled = true;
            this.cboProfileInbound.Location = new System.Drawing.Point(18, 38);
            this.cboProfileInbound.Name = "cboProfileInbound";
            this.cboProfileInbound.Size = new System.Drawing.Size(188, 21);
            this.cboProfileInbound.TabIndex = 17;
            this.cboProfileInbound.SelectedIndexChanged += new System.EventHandler(this.cboProfile_SelectedIndexChanged);
            // 
            // tbLicense
            // 
            this.tbLicense.Controls.Add(this.btnUpdateLicense);
            this.tbLicense.Controls.Add(this.txtLicense);
            this.tbLicense.Controls.Add(this.label6);
            this.tbLicense.Controls.Add(this.txtOrgId);
            this.tbLicense.Controls.Add(this.label7);
            this.tbLicense.Controls.Add(this.label8);
            this.tbLicense.Controls.Add(this.cboOrganization);
            this.tbLicense.Location = new System.Drawing.Point(4, 22);
            this.tbLicense.Name = "tbLicense";
            this.tbLicense.Padding = new System.Windows.Forms.Padding(3);
            this.tbLicense.Size = new System.Drawing.Size(302, 316);
            this.tbLicense.TabIndex = 2;
            this.tbLicense.Text = "License";
            this.tbLicense.UseVisualStyleBackColor = true;
            // 
            // btnUpdateLicense
            // 
            this.btnUpdateLicense.Enabled = false;
            this.btnUpdateLicense.Location = new System.Drawing.Point(112, 275);
            this.btnUpdateLicense.Name = "btnUpdateLicense";
            this.btnUpdateLicense.Size = new System.Drawing.Size(173, 23);
            this.btnUpdateLicense.TabIndex = 23;
            this.btnUpdateLicense.Text = "Update Configuration";
            this.btnUpdateLicense.UseVisualStyleBackColor = true;
            this.btnUpdateLicense.Click += new System.EventHandler(this.btnUpdateLicense_Click);
            // 
            // txtLicense
            // 
            this.txtLicense.Location = new System.Drawing.Point(18, 133);
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size(267, 20);
            this.txtLicense.TabIndex = 22;
            this.txtLicense.TextChanged += new System.EventHandler(this.txtLicense_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "License Key";
            // 
            // txtOrgId
            // 
            this.txtOrgId.Location = new System.Drawing.Point(18, 86);
            this.txtOrgId.Name = "txtOrgId";
            this.txtOrgId.ReadOnly = true;
            this.txtOrgId.Size = new System.Drawing.Size(267, 20);
            this.txtOrgId.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "OrganizationId";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Organization Name";
            // 
            // cboOrganization
            // 
            this.cboOrganization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(18, 38);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(267, 21);
            this.cboOrganization.TabIndex = 17;
            this.cboOrganization.SelectedIndexChanged += new System.EventHandler(this.cboOrganization_SelectedIndexChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 371);
            this.Controls.Add(this.tbDirection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "VEM Email Components Configurator";
            this.tbDirection.ResumeLayout(false);
            this.tbOut.ResumeLayout(false);
            this.tbOut.PerformLayout();
            this.tbIn.ResumeLayout(false);
            this.tbIn.PerformLayout();
            this.tbLicense.ResumeLayout(false);
            this.tbLicense.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tbDirection;
        private System.Windows.Forms.TabPage tbOut;
        private System.Windows.Forms.Button btnRefreshOutbound;
        private System.Windows.Forms.Button btnUpdateOutbound;
        private System.Windows.Forms.ComboBox cboTxEncoding;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboProfileOutbound;
        private System.Windows.Forms.TabPage tbIn;
        private System.Windows.Forms.Button btnRefreshInbound;
        private System.Windows.Forms.Button btnUpdateInbound;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboProfileInbound;
        private System.Windows.Forms.TabPage tbLicense;
        private System.Windows.Forms.Button btnUpdateLicense;
        private System.Windows.Forms.TextBox txtLicense;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOrgId;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.CheckBox chkPromoteCCBCC;
        private System.Windows.Forms.ComboBox cboBodyType;
        private System.Windows.Forms.Label label9;
    }
}

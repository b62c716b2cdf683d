namespace MPControlInterface
{
    partial class ConnectionMode
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_pCommModeCancelBtn;
        private System.Windows.Forms.CheckBox m_pCommModePwrDistributionBoxChk;
        private System.Windows.Forms.CheckBox m_pCommModeSingleAeroBarChk;
        private System.Windows.Forms.Label m_pCommModeInstructionLbl;
        private System.Windows.Forms.ComboBox m_pComportSelectCombo;
        private System.Windows.Forms.Button m_pCommModeOklBtn;
        private System.Windows.Forms.Button m_pCommModeHelpBtn;
        private System.Windows.Forms.TextBox m_pIPAddressSpecificTxtBx;
        private System.Windows.Forms.CheckBox m_pUseComportSelectChk;
        private System.Windows.Forms.CheckBox m_pUseIPAddressChk;
        private System.Windows.Forms.Label m_pUsingInterfaceQuestionLbl;
        private System.Windows.Forms.Button m_pComportAvailableResfreshBtn;
        private System.Windows.Forms.Label m_pConnectionStatusMessageLbl;
        private System.Windows.Forms.CheckBox m_pShowAtStartUpChk;
        private System.Windows.Forms.ContextMenuStrip m_pIPContextMenu;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionMode));
            this.m_pCommModeCancelBtn = new System.Windows.Forms.Button();
            this.m_pCommModePwrDistributionBoxChk = new System.Windows.Forms.CheckBox();
            this.m_pCommModeSingleAeroBarChk = new System.Windows.Forms.CheckBox();
            this.m_pCommModeInstructionLbl = new System.Windows.Forms.Label();
            this.m_pComportSelectCombo = new System.Windows.Forms.ComboBox();
            this.m_pCommModeOklBtn = new System.Windows.Forms.Button();
            this.m_pCommModeHelpBtn = new System.Windows.Forms.Button();
            this.m_pIPAddressSpecificTxtBx = new System.Windows.Forms.TextBox();
            this.m_pUseComportSelectChk = new System.Windows.Forms.CheckBox();
            this.m_pUseIPAddressChk = new System.Windows.Forms.CheckBox();
            this.m_pUsingInterfaceQuestionLbl = new System.Windows.Forms.Label();
            this.m_pComportAvailableResfreshBtn = new System.Windows.Forms.Button();
            this.m_pConnectionStatusMessageLbl = new System.Windows.Forms.Label();
            this.m_pShowAtStartUpChk = new System.Windows.Forms.CheckBox();
            this.m_pIPContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // CommModeCancel
            // 
            this.m_pCommModeCancelBtn.Location = new System.Drawing.Point(188, 199);
            this.m_pCommModeCancelBtn.Name = "m_pCommModeCancelBtn";
            this.m_pCommModeCancelBtn.Size = new System.Drawing.Size(54, 23);
            this.m_pCommModeCancelBtn.TabIndex = 0;
            this.m_pCommModeCancelBtn.Text = "Cancel";
            this.m_pCommModeCancelBtn.UseVisualStyleBackColor = true;
            // 
            // m_pCommModePwrDistributionBoxChk
            // 
            this.m_pCommModePwrDistributionBoxChk.AutoCheck = false;
            this.m_pCommModePwrDistributionBoxChk.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pCommModePwrDistributionBoxChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pCommModePwrDistributionBoxChk.Location = new System.Drawing.Point(29, 30);
            this.m_pCommModePwrDistributionBoxChk.Name = "m_pCommModePwrDistributionBoxChk";
            this.m_pCommModePwrDistributionBoxChk.Size = new System.Drawing.Size(233, 21);
            this.m_pCommModePwrDistributionBoxChk.TabIndex = 3;
            this.m_pCommModePwrDistributionBoxChk.Text = "to the Power Distribution Box";
            this.m_pCommModePwrDistributionBoxChk.UseVisualStyleBackColor = false;
            // 
            // m_pCommModeSingleAeroBarChk
            // 
            this.m_pCommModeSingleAeroBarChk.AutoCheck = false;
            this.m_pCommModeSingleAeroBarChk.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pCommModeSingleAeroBarChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pCommModeSingleAeroBarChk.Location = new System.Drawing.Point(29, 47);
            this.m_pCommModeSingleAeroBarChk.Name = "m_pCommModeSingleAeroBarChk";
            this.m_pCommModeSingleAeroBarChk.Size = new System.Drawing.Size(212, 21);
            this.m_pCommModeSingleAeroBarChk.TabIndex = 4;
            this.m_pCommModeSingleAeroBarChk.Text = "to a Single AeroBar";
            this.m_pCommModeSingleAeroBarChk.UseVisualStyleBackColor = false;
            // 
            // m_pCommModeInstructionLbl
            // 
            this.m_pCommModeInstructionLbl.AutoSize = true;
            this.m_pCommModeInstructionLbl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pCommModeInstructionLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pCommModeInstructionLbl.Location = new System.Drawing.Point(8, 11);
            this.m_pCommModeInstructionLbl.Name = "m_pCommModeInstructionLbl";
            this.m_pCommModeInstructionLbl.Size = new System.Drawing.Size(261, 16);
            this.m_pCommModeInstructionLbl.TabIndex = 5;
            this.m_pCommModeInstructionLbl.Text = "How you are connected to the Aerobar(s)?:";
            // 
            // m_pComportSelectCombo
            // 
            this.m_pComportSelectCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pComportSelectCombo.FormattingEnabled = true;
            this.m_pComportSelectCombo.Location = new System.Drawing.Point(115, 101);
            this.m_pComportSelectCombo.Name = "m_pComportSelectCombo";
            this.m_pComportSelectCombo.Size = new System.Drawing.Size(105, 24);
            this.m_pComportSelectCombo.TabIndex = 6;
            // 
            // CommModeOkl
            // 
            this.m_pCommModeOklBtn.Location = new System.Drawing.Point(133, 199);
            this.m_pCommModeOklBtn.Name = "m_pCommModeOklBtn";
            this.m_pCommModeOklBtn.Size = new System.Drawing.Size(49, 23);
            this.m_pCommModeOklBtn.TabIndex = 8;
            this.m_pCommModeOklBtn.Text = "OK";
            this.m_pCommModeOklBtn.UseVisualStyleBackColor = true;
            // 
            // CommModeHelp
            // 
            this.m_pCommModeHelpBtn.Location = new System.Drawing.Point(248, 199);
            this.m_pCommModeHelpBtn.Name = "m_pCommModeHelpBtn";
            this.m_pCommModeHelpBtn.Size = new System.Drawing.Size(49, 23);
            this.m_pCommModeHelpBtn.TabIndex = 9;
            this.m_pCommModeHelpBtn.Text = "Help";
            this.m_pCommModeHelpBtn.UseVisualStyleBackColor = true;
            this.m_pCommModeHelpBtn.Click += new System.EventHandler(this.OnCommModeHelpBtnClick);
            // 
            // m_pIPAddressSpecificTxtBx
            // 
            this.m_pIPAddressSpecificTxtBx.ContextMenuStrip = this.m_pIPContextMenu;
            this.m_pIPAddressSpecificTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pIPAddressSpecificTxtBx.Location = new System.Drawing.Point(116, 131);
            this.m_pIPAddressSpecificTxtBx.Name = "m_pIPAddressSpecificTxtBx";
            this.m_pIPAddressSpecificTxtBx.Size = new System.Drawing.Size(105, 22);
            this.m_pIPAddressSpecificTxtBx.TabIndex = 12;
            this.m_pIPAddressSpecificTxtBx.Text = "999.999.999.999";
            this.m_pIPAddressSpecificTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pUseComportSelectChk 
            // 
            this.m_pUseComportSelectChk.AutoCheck = false;
            this.m_pUseComportSelectChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pUseComportSelectChk.Location = new System.Drawing.Point(29, 103);
            this.m_pUseComportSelectChk.Name = "m_pUseComportSelectChk";
            this.m_pUseComportSelectChk.Size = new System.Drawing.Size(84, 21);
            this.m_pUseComportSelectChk.TabIndex = 15;
            this.m_pUseComportSelectChk.Text = "Comport:";
            this.m_pUseComportSelectChk.UseVisualStyleBackColor = true;
            // 
            // m_pUseIPAddressChk
            // 
            this.m_pUseIPAddressChk.AutoCheck = false;
            this.m_pUseIPAddressChk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.m_pUseIPAddressChk.Location = new System.Drawing.Point(29, 132);
            this.m_pUseIPAddressChk.Name = "m_pUseIPAddressChk";
            this.m_pUseIPAddressChk.Size = new System.Drawing.Size(77, 21);
            this.m_pUseIPAddressChk.TabIndex = 16;
            this.m_pUseIPAddressChk.Text = "IP Addr";
            this.m_pUseIPAddressChk.UseVisualStyleBackColor = true;
            // 
            // m_pUsingInterfaceQuestionLbl
            // 
            this.m_pUsingInterfaceQuestionLbl.AutoSize = true;
            this.m_pUsingInterfaceQuestionLbl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pUsingInterfaceQuestionLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pUsingInterfaceQuestionLbl.Location = new System.Drawing.Point(9, 81);
            this.m_pUsingInterfaceQuestionLbl.Name = "m_pUsingInterfaceQuestionLbl";
            this.m_pUsingInterfaceQuestionLbl.Size = new System.Drawing.Size(143, 16);
            this.m_pUsingInterfaceQuestionLbl.TabIndex = 19;
            this.m_pUsingInterfaceQuestionLbl.Text = "Using which interface?:";
            // 
            // m_pComportAvailableResfreshBtn
            // 
            this.m_pComportAvailableResfreshBtn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonFace;
            this.m_pComportAvailableResfreshBtn.FlatAppearance.BorderSize = 0;
            this.m_pComportAvailableResfreshBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_pComportAvailableResfreshBtn.Image = ((System.Drawing.Image)(resources.GetObject("m_pComportAvailableResfreshBtn.Image")));
            this.m_pComportAvailableResfreshBtn.Location = new System.Drawing.Point(226, 105);
            this.m_pComportAvailableResfreshBtn.Name = "m_pComportAvailableResfreshBtn";
            this.m_pComportAvailableResfreshBtn.Size = new System.Drawing.Size(23, 21);
            this.m_pComportAvailableResfreshBtn.TabIndex = 20;
            this.m_pComportAvailableResfreshBtn.UseVisualStyleBackColor = true;
            this.m_pComportAvailableResfreshBtn.Click += new System.EventHandler(this.OnComportAvailableResfreshBtnClick);
            // 
            // m_pConnectionStatusMessageLbl
            // 
            this.m_pConnectionStatusMessageLbl.Location = new System.Drawing.Point(18, 162);
            this.m_pConnectionStatusMessageLbl.Name = "m_pConnectionStatusMessageLbl";
            this.m_pConnectionStatusMessageLbl.Size = new System.Drawing.Size(279, 27);
            this.m_pConnectionStatusMessageLbl.TabIndex = 23;
            this.m_pConnectionStatusMessageLbl.Text = "label1";
            this.m_pConnectionStatusMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pShowAtStartUpChk
            // 
            this.m_pShowAtStartUpChk.AutoCheck = false;
            this.m_pShowAtStartUpChk.AutoSize = true;
            this.m_pShowAtStartUpChk.Location = new System.Drawing.Point(18, 202);
            this.m_pShowAtStartUpChk.Name = "m_pShowAtStartUpChk";
            this.m_pShowAtStartUpChk.Size = new System.Drawing.Size(107, 17);
            this.m_pShowAtStartUpChk.TabIndex = 24;
            this.m_pShowAtStartUpChk.Text = "Show at Start-Up";
            this.m_pShowAtStartUpChk.UseVisualStyleBackColor = true;
            // 
            // m_pIPContextMenu
            // 
            this.m_pIPContextMenu.Name = "m_pIPContextMenu";
            this.m_pIPContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // ConnectionMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(314, 235);
            this.ControlBox = false;
            this.Controls.Add(this.m_pShowAtStartUpChk);
            this.Controls.Add(this.m_pConnectionStatusMessageLbl);
            this.Controls.Add(this.m_pComportAvailableResfreshBtn);
            this.Controls.Add(this.m_pUsingInterfaceQuestionLbl);
            this.Controls.Add(this.m_pUseIPAddressChk);
            this.Controls.Add(this.m_pUseComportSelectChk);
            this.Controls.Add(this.m_pIPAddressSpecificTxtBx);
            this.Controls.Add(this.m_pCommModeHelpBtn);
            this.Controls.Add(this.m_pCommModeOklBtn);
            this.Controls.Add(this.m_pComportSelectCombo);
            this.Controls.Add(this.m_pCommModeInstructionLbl);
            this.Controls.Add(this.m_pCommModeSingleAeroBarChk);
            this.Controls.Add(this.m_pCommModePwrDistributionBoxChk);
            this.Controls.Add(this.m_pCommModeCancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionMode";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MpControl Connection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private readonly string c_sContentIPMenuTitle = "Ethernet Port";
        private readonly string c_sContentIPMenuItemPing = "Ping";
        private readonly string c_sContentIPMenuItemXportSetUp = "XPort SetUp";
        private readonly string c_sContentIPMenuItemSearch = "Search";

        #endregion

    }
}

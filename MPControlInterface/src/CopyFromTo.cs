/*
 * Dialog that lets the user pick a source port and a target port, or a parameter file as the
 * source, and reports the choice through read-only properties after it closes. The caller adds
 * each active port with AddActivePort before showing it, and each port goes into both lists and
 * into a saved copy. Ticking the file box empties the FROM list, and a successful Browse refills
 * it with the ports found in the loaded file. Unticking rebuilds FROM from the saved copy, while
 * the TO list only ever holds the added ports.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UtilityLib;

namespace MPControlInterface
{
    public class CopyFromTo : Form
    {
        #region Constructor
        public CopyFromTo ()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion
        #region Methods
        private void Initialize ()
        {
            // Starting at Cancel means that closing the window any way other than OK reads as a
            // cancel to the caller.
            DialogResult = DialogResult.Cancel;

            m_pActiveMP5601Ports = new ArrayList();


            // File mode starts off, so the call below leaves the file name box and Browse
            // disabled.
            m_pCopyFromToUseFileCheckBx.Checked = false;
            m_pCopyFromToFileNameTxtBx.Text = "";
            EnableBrowseForFile();

            // The check box has AutoCheck turned off, so this handler is the only thing that
            // toggles it.
            m_pCopyFromToUseFileCheckBx.Click += new EventHandler(OnCopyFromToUseFileCheckBxClick);
            m_pCopyFromToBrowseForFileBtn.Click += new EventHandler(OnCopyFromToBrowseForFileBtnClick);

            m_pCopyFromToOkBtn.Click += new EventHandler(OnCopyFromToOkBtnClick);
            m_pCopyFromToCancelBtn.Click += new EventHandler(OnCopyFromToCancelBtnClick);
        }
        #endregion
        #region Properties
		public MP5601Port FromPort
		{
			// PORTNONE when no port was chosen.
			get { return (m_pCopyFromToFromComboBx.SelectedItem == null) ? MP5601Port.PORTNONE : (MP5601Port)m_pCopyFromToFromComboBx.SelectedItem; }
		}
		public MP5601Port ToPort
		{
			// As with FromPort, an empty TO choice yields PORTNONE.
			get	{ return (m_pCopyFromToToComboBx.SelectedItem == null) ? MP5601Port.PORTNONE : ( (MP5601Port)m_pCopyFromToToComboBx.SelectedItem ); }
		}
		public string FromFileName
		{
			get
			{
				// Browse shows the bare file name and keeps the chosen path in Tag; a typed name
				// is taken as it is.
				string sPath = m_pCopyFromToFileNameTxtBx.Tag as string;
				// Example: after Browse, Tag "dir\a.cfg" and Text "a.cfg" return "dir\a.cfg". If
				// the user then types "b.cfg", the names no longer match and "b.cfg" is returned.
				if ((sPath != null) && System.IO.Path.GetFileName(sPath).Equals(m_pCopyFromToFileNameTxtBx.Text))
				{
					return sPath;
				}
				return m_pCopyFromToFileNameTxtBx.Text;
			}
		}
        /// <summary>
        /// Only tells whether file mode was on; FromFileName can be read either way.
        /// </summary>
        public bool FromFile
        {
            get { return ( m_pCopyFromToUseFileCheckBx.Checked); }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Adds the port to both lists and to the saved copy that restores FROM when file mode is
        /// turned off; adding the same port twice lists it twice.
        /// </summary>
        public void AddActivePort( MP5601Port ePort)
        {
            m_pCopyFromToToComboBx.Items.Add( ePort );
            m_pCopyFromToFromComboBx.Items.Add( ePort );
            m_pActiveMP5601Ports.Add(ePort);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Browse and the name box are usable only while file mode is on.
        /// </summary>
        private void EnableBrowseForFile()
        {
            m_pCopyFromToBrowseForFileBtn.Enabled = m_pCopyFromToUseFileCheckBx.Checked;
            m_pCopyFromToFileNameTxtBx.Enabled = m_pCopyFromToUseFileCheckBx.Checked;
        }
        #endregion

        #region Events
        private void OnCopyFromToCancelBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void OnCopyFromToOkBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void OnCopyFromToBrowseForFileBtnClick(object sender, EventArgs e)
        {
            MP5601Port m_Port = MP5601Port.PORTNONE;
            FileDialog m_fOpenDlg = new OpenFileDialog();

            if (m_fOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // The box shows only the file name while Tag keeps the full path for FromFileName;
                // both are set even if loading below fails.
                m_pCopyFromToFileNameTxtBx.Text = System.IO.Path.GetFileName(m_fOpenDlg.FileName);
                m_pCopyFromToFileNameTxtBx.Tag = m_fOpenDlg.FileName;

                // On success FROM is replaced with the ports the file holds; on failure an error
                // box is shown and FROM keeps whatever it had.
                if (Program.LoadAerobarParametersFromFile(m_fOpenDlg.FileName))
                {
                    m_pCopyFromToFromComboBx.Items.Clear();
                    m_Port = MP5601Port.PORT1;
                    // Runs from PORT1 through PORTNONE inclusive; a port is listed only when its
                    // Port parameter from the loaded file is not an empty string.
                    for (; m_Port <= MP5601Port.PORTNONE; m_Port++)
                    {
                        if ( ! Program.GetAerobarParameterValue(m_Port, MPAreoBarParameters.Port).Equals(""))
                        {
                            m_pCopyFromToFromComboBx.Items.Add( m_Port );
                        }
                    }
                }
                else
                    MessageBox.Show("Unable to Open" + Environment.NewLine + m_fOpenDlg.FileName,
                        "File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                
            }
            // The open dialog is created on each click, so it is disposed here once its result has
            // been read.
            m_fOpenDlg.Dispose();
        }
        private void OnCopyFromToUseFileCheckBxClick(object sender, EventArgs e)
        {
            // Because AutoCheck is off, the box would never change state without this flip.
            m_pCopyFromToUseFileCheckBx.Checked = ! m_pCopyFromToUseFileCheckBx.Checked;
            EnableBrowseForFile();
            if (m_pCopyFromToUseFileCheckBx.Checked)
            {
                // In file mode the FROM list stays empty until Browse loads a file.
                m_pCopyFromToFromComboBx.Items.Clear();
            }
            else
            {
                m_pCopyFromToFromComboBx.Items.Clear();
                // FROM is rebuilt from the saved copy in the order the ports were added.
                foreach (MP5601Port eItem in ((MP5601Port[]) m_pActiveMP5601Ports.ToArray(typeof(MP5601Port))))
                {
                    m_pCopyFromToFromComboBx.Items.Add(eItem);
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyFromTo));
            this.m_pCopyFromToFromComboBx = new System.Windows.Forms.ComboBox();
            this.m_pCopyFromToFromlbl = new System.Windows.Forms.Label();
            this.m_pCopyFromToToLbl = new System.Windows.Forms.Label();
            this.m_pCopyFromToToComboBx = new System.Windows.Forms.ComboBox();
            this.m_pCopyFromToUseFileCheckBx = new System.Windows.Forms.CheckBox();
            this.m_pCopyFromToBrowseForFileBtn = new System.Windows.Forms.Button();
            this.m_pCopyFromToFileNameTxtBx = new System.Windows.Forms.TextBox();
            this.m_pCopyFromToOkBtn = new System.Windows.Forms.Button();
            this.m_pCopyFromToCancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_pCopyFromToFromComboBx
            // 
            this.m_pCopyFromToFromComboBx.FormattingEnabled = true;
            this.m_pCopyFromToFromComboBx.Location = new System.Drawing.Point(53, 67);
            this.m_pCopyFromToFromComboBx.Name = "m_pCopyFromToFromComboBx";
            this.m_pCopyFromToFromComboBx.Size = new System.Drawing.Size(94, 21);
            this.m_pCopyFromToFromComboBx.TabIndex = 0;
            // 
            // m_pCopyFromToFromlbl
            // 
            this.m_pCopyFromToFromlbl.AutoSize = true;
            this.m_pCopyFromToFromlbl.Location = new System.Drawing.Point(12, 71);
            this.m_pCopyFromToFromlbl.Name = "m_pCopyFromToFromlbl";
            this.m_pCopyFromToFromlbl.Size = new System.Drawing.Size(41, 13);
            this.m_pCopyFromToFromlbl.TabIndex = 1;
            this.m_pCopyFromToFromlbl.Text = "FROM:";
            // 
            // m_pCopyFromToToLbl
            // 
            this.m_pCopyFromToToLbl.AutoSize = true;
            this.m_pCopyFromToToLbl.Location = new System.Drawing.Point(158, 71);
            this.m_pCopyFromToToLbl.Name = "m_pCopyFromToToLbl";
            this.m_pCopyFromToToLbl.Size = new System.Drawing.Size(25, 13);
            this.m_pCopyFromToToLbl.TabIndex = 3;
            this.m_pCopyFromToToLbl.Text = "TO:";
            // 
            // m_pCopyFromToToComboBx
            // 
            this.m_pCopyFromToToComboBx.FormattingEnabled = true;
            this.m_pCopyFromToToComboBx.Location = new System.Drawing.Point(185, 67);
            this.m_pCopyFromToToComboBx.Name = "m_pCopyFromToToComboBx";
            this.m_pCopyFromToToComboBx.Size = new System.Drawing.Size(94, 21);
            this.m_pCopyFromToToComboBx.TabIndex = 2;
            // 
            // m_pCopyFromToUseFileCheckBx
            // 
            this.m_pCopyFromToUseFileCheckBx.AutoCheck = false;
            this.m_pCopyFromToUseFileCheckBx.AutoSize = true;
            this.m_pCopyFromToUseFileCheckBx.Location = new System.Drawing.Point(15, 24);
            this.m_pCopyFromToUseFileCheckBx.Name = "m_pCopyFromToUseFileCheckBx";
            this.m_pCopyFromToUseFileCheckBx.Size = new System.Drawing.Size(68, 17);
            this.m_pCopyFromToUseFileCheckBx.TabIndex = 4;
            this.m_pCopyFromToUseFileCheckBx.Text = "From File";
            this.m_pCopyFromToUseFileCheckBx.UseVisualStyleBackColor = true;
            // 
            // m_pCopyFromToBrowseForFileBtn
            // 
            this.m_pCopyFromToBrowseForFileBtn.Location = new System.Drawing.Point(385, 21);
            this.m_pCopyFromToBrowseForFileBtn.Name = "m_pCopyFromToBrowseForFileBtn";
            this.m_pCopyFromToBrowseForFileBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pCopyFromToBrowseForFileBtn.TabIndex = 5;
            this.m_pCopyFromToBrowseForFileBtn.Text = "Browse";
            this.m_pCopyFromToBrowseForFileBtn.UseVisualStyleBackColor = true;
            // 
            // m_pCopyFromToFileNameTxtBx
            // 
            this.m_pCopyFromToFileNameTxtBx.Location = new System.Drawing.Point(89, 22);
            this.m_pCopyFromToFileNameTxtBx.Name = "m_pCopyFromToFileNameTxtBx";
            this.m_pCopyFromToFileNameTxtBx.Size = new System.Drawing.Size(290, 20);
            this.m_pCopyFromToFileNameTxtBx.TabIndex = 6;
            // 
            // m_pCopyFromToOkBtn
            // 
            this.m_pCopyFromToOkBtn.Location = new System.Drawing.Point(304, 66);
            this.m_pCopyFromToOkBtn.Name = "m_pCopyFromToOkBtn";
            this.m_pCopyFromToOkBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pCopyFromToOkBtn.TabIndex = 7;
            this.m_pCopyFromToOkBtn.Text = "OK";
            this.m_pCopyFromToOkBtn.UseVisualStyleBackColor = true;
            // 
            // m_pCopyFromToCancelBtn
            // 
            this.m_pCopyFromToCancelBtn.Location = new System.Drawing.Point(385, 66);
            this.m_pCopyFromToCancelBtn.Name = "m_pCopyFromToCancelBtn";
            this.m_pCopyFromToCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pCopyFromToCancelBtn.TabIndex = 8;
            this.m_pCopyFromToCancelBtn.Text = "Cancel";
            this.m_pCopyFromToCancelBtn.UseVisualStyleBackColor = true;
            // 
            // CopyFromTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(483, 108);
            this.Controls.Add(this.m_pCopyFromToCancelBtn);
            this.Controls.Add(this.m_pCopyFromToOkBtn);
            this.Controls.Add(this.m_pCopyFromToFileNameTxtBx);
            this.Controls.Add(this.m_pCopyFromToBrowseForFileBtn);
            this.Controls.Add(this.m_pCopyFromToUseFileCheckBx);
            this.Controls.Add(this.m_pCopyFromToToLbl);
            this.Controls.Add(this.m_pCopyFromToToComboBx);
            this.Controls.Add(this.m_pCopyFromToFromlbl);
            this.Controls.Add(this.m_pCopyFromToFromComboBx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CopyFromTo";
            this.Text = "Copy From To";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Members
		/// <summary>
		/// Ports given to AddActivePort, kept so FROM can be restored when file mode is left.
		/// </summary>
		private System.Collections.ArrayList m_pActiveMP5601Ports;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox m_pCopyFromToFromComboBx;
		private System.Windows.Forms.Label m_pCopyFromToFromlbl;
		private System.Windows.Forms.Label m_pCopyFromToToLbl;
		private System.Windows.Forms.ComboBox m_pCopyFromToToComboBx;
		private System.Windows.Forms.CheckBox m_pCopyFromToUseFileCheckBx;
		private System.Windows.Forms.Button m_pCopyFromToBrowseForFileBtn;
		private System.Windows.Forms.TextBox m_pCopyFromToFileNameTxtBx;
		private System.Windows.Forms.Button m_pCopyFromToOkBtn;
		private System.Windows.Forms.Button m_pCopyFromToCancelBtn;
        #endregion
    }
}

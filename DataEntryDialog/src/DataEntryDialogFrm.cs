/*
 * A small modal dialog that asks for one line of text, masked when the password flag is set, and
 * reports whether the user accepted it. Both constructors go through Initialize, which builds the
 * controls, sets the title and wires the Enter key and the Shown focus handlers. A caller may set
 * DefaultData before showing the dialog and reads DataEntered afterwards. The OK button and Enter
 * both set DialogResult.OK, Cancel sets DialogResult.Cancel, and each then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataEntryDialog
{
	/// <summary>
	/// Summary description for DataEntryDialogFrm.
	/// </summary>
	public class DataEntryDialogFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_pPasswordCancelBtn;
        private System.Windows.Forms.Button m_pPasswordOKBtn;
        private System.Windows.Forms.TextBox m_pDataEntryTextTxBx;

		public DataEntryDialogFrm(string sTitle)
		{
			this.Initialize(sTitle, false);
		}

		public DataEntryDialogFrm(string sTitle,bool bPassword)
		{
			this.Initialize(sTitle,bPassword);
		}
		/// <summary>
		/// This method initializes the dialog.
		/// </summary>
		private void Initialize(string sTitle,bool bPassword)
		{
			InitializeComponent();
			this.Text = sTitle;
			m_pDataEntryTextTxBx.Text = "";

			m_pDataEntryTextTxBx.KeyDown += new KeyEventHandler(this.OnDataEntryFrmKeyDown);
			// This replaces the '0' mask set in InitializeComponent: '*' hides the typed
			// characters, while '\0' shows plain text.
			if (bPassword == true)
			{
				m_pDataEntryTextTxBx.PasswordChar = '*';
			}
			else
			{
				m_pDataEntryTextTxBx.PasswordChar = '\0';
			}
			// Focus is set on Shown because the text box has the highest TabIndex (3), after both
			// buttons.
			this.Shown += new EventHandler(this.OnDataEntryFrmShown);
		}
        
		/// <summary>
		/// Write-only: set it after construction, because Initialize clears the text.
		/// </summary>
		public string DefaultData
		{
			set
			{
				m_pDataEntryTextTxBx.Text = value;
			}		
		}
	
		public string DataEntered
		{
			get
			{
				return m_pDataEntryTextTxBx.Text;
			}
		}

		private void OnDataEntryFrmKeyDown(System.Object sender, KeyEventArgs eKey) 
		{
			// Enter accepts the entry just like OK; other keys reach the text box unchanged.
			if(eKey.KeyCode == Keys.Return)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		private void OnDataEntryOKBtnClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		private void OnDataEntryCancelBtnClick(object sender, System.EventArgs e)
		{
			// The form has no control box, so this button is the visible way to dismiss it without
			// accepting.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		
		private void OnDataEntryFrmShown(object sender, EventArgs e)
		{
			m_pDataEntryTextTxBx.Focus();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataEntryDialogFrm));
			this.m_pPasswordCancelBtn = new System.Windows.Forms.Button();
			this.m_pPasswordOKBtn = new System.Windows.Forms.Button();
			this.m_pDataEntryTextTxBx = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_pPasswordCancelBtn
			// 
			this.m_pPasswordCancelBtn.Location = new System.Drawing.Point(124, 47);
			this.m_pPasswordCancelBtn.Name = "m_pPasswordCancelBtn";
			this.m_pPasswordCancelBtn.Size = new System.Drawing.Size(75, 23);
			this.m_pPasswordCancelBtn.TabIndex = 0;
			this.m_pPasswordCancelBtn.Text = "Cancel";
			this.m_pPasswordCancelBtn.UseVisualStyleBackColor = true;
			this.m_pPasswordCancelBtn.Click += new System.EventHandler(this.OnDataEntryCancelBtnClick);
			// 
			// m_pPasswordOKBtn
			// 
			this.m_pPasswordOKBtn.Location = new System.Drawing.Point(13, 47);
			this.m_pPasswordOKBtn.Name = "m_pPasswordOKBtn";
			this.m_pPasswordOKBtn.Size = new System.Drawing.Size(75, 23);
			this.m_pPasswordOKBtn.TabIndex = 1;
			this.m_pPasswordOKBtn.Text = "OK";
			this.m_pPasswordOKBtn.UseVisualStyleBackColor = true;
			this.m_pPasswordOKBtn.Click += new System.EventHandler(this.OnDataEntryOKBtnClick);
			// 
			// m_pDataEntryTextTxBx
			// 
			this.m_pDataEntryTextTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_pDataEntryTextTxBx.Location = new System.Drawing.Point(13, 11);
			this.m_pDataEntryTextTxBx.MaxLength = 15;
			this.m_pDataEntryTextTxBx.Name = "m_pDataEntryTextTxBx";
			this.m_pDataEntryTextTxBx.PasswordChar = '0';
			this.m_pDataEntryTextTxBx.Size = new System.Drawing.Size(186, 26);
			this.m_pDataEntryTextTxBx.TabIndex = 3;
			this.m_pDataEntryTextTxBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// DataEntryDialogFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(212, 81);
			this.ControlBox = false;
			this.Controls.Add(this.m_pDataEntryTextTxBx);
			this.Controls.Add(this.m_pPasswordOKBtn);
			this.Controls.Add(this.m_pPasswordCancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DataEntryDialogFrm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password Reqiured";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

namespace velvaRix
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog to enter a new file name, which is checked for valid format and uniqueness
	/// </summary>
	public class FileName : DialogTranslationBase
	{
		/// <summary>
		/// Main dialog, used to select the icon
		/// </summary>
		public MainDialog m_mainDialog;

		private IContainer components;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.Label labelHint2;

		/// <summary>
		/// Constructor
		/// </summary>
		public FileName():
			base() {
			this.InitializeComponent();

			// Empty until the first keystroke. It is not registered for translation because its
			// text is set in textName_TextChanged.
			this.labelHint2.Text = "";

			m_lstDlgObjects.Add( this );
			m_lstDlgObjects.Add( this.labelHint );
			m_lstDlgObjects.Add( this.buttonOk );
			m_lstDlgObjects.Add( this.buttonCancel );
		}

		/// <summary>
		/// Entered file name
		/// </summary>
		public String m_sFileName = "";
		/// <summary>
		/// Already existing file names
		/// </summary>
		public String[] m_sFileArray;

		/// <summary>
		/// Button Ok: dialog returns with m_bAcceptFileName true if the file name is valid
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void buttonOk_Click( Object sender, EventArgs e ) {
			// Ok always closes, even with an invalid name, and sets no DialogResult, so callers
			// must read m_bAcceptFileName and m_sFileName.
			if( this.m_bValidFileName ) {
				this.m_bAcceptFileName = true;
				// Taken from the text box only on acceptance; otherwise m_sFileName keeps its
				// previous value.
				this.m_sFileName = this.textName.Text;
			} else {
				this.m_bAcceptFileName = false;
			}

			this.Close();
			return;
		}

		/// <summary>
		/// Button Cancel: dialog returns with m_bAcceptFileName false
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void buttonCancel_Click( Object sender, EventArgs e ) {
			this.m_bAcceptFileName = false;
			this.Close();
			return;
		}

		/// <summary>
		/// A valid file name has been accepted, tell dialog
		/// </summary>
		public Boolean m_bAcceptFileName = false;
		/// <summary>
		/// Check if file name is valid: not empty, right length, not existing
		/// </summary>
		private Boolean m_bValidFileName = false;
		/// <summary>
		/// Check the entered file name and show the result
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void textName_TextChanged( object sender, EventArgs e ){
			// Reset to invalid and red first, so every early return below leaves Ok rejecting the
			// name.
			this.m_bValidFileName = false;
			this.labelHint2.ForeColor = System.Drawing.Color.Red;
			String sName = this.textName.Text; /* 8 chr to '.' & 3 chr after dot & 1 dot */ 

			 /* sample) 0_TEMP_FILES.DAT    11AAAAAA.DAT */
			Regex rx = new Regex( "^[0-9a-zA-Z_.]*$" );
			// Allows letters, digits, underscore and dot only. An empty text passes here and is
			// reported as missing the dot.
			if( !rx.IsMatch( sName ) ) {
				this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_invalidChar" );
				return;
			}
			// The first dot splits base and extension. Example: 11AAAAAA.DAT gives 8 and 3
			// characters and passes; 0_TEMP_FILES.DAT has a 12-character base and is too long.
			Int32 dotPos = sName.IndexOf( "." );
			if( dotPos < 0 ) {
				this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_missingDot" );
				return;
			}
			String sBase = sName.Substring( 0, dotPos );
			String sExt = sName.Substring( dotPos + 1 );
			// Rejects names like .DAT or NAME. with an empty part.
			if( ( sBase.Length < 1 ) || ( sExt.Length < 1 ) ) {
				this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_tooShort" );
				return;
			}
			if( ( sBase.Length > 8 ) || ( sExt.Length > 3 ) ) {
				this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_tooLong" );
				return;
			}
			// The comparison ignores case, so temp.dat matches an existing TEMP.DAT. A null list
			// skips the check.
			if( this.m_sFileArray != null ) {
				foreach( String sFile in this.m_sFileArray ) {
					if( sFile.ToUpper() == sName.ToUpper() ) {
						this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_alreadyExists" );
						return;
					}
				}
			}
			m_bValidFileName = true;
			this.labelHint2.ForeColor = System.Drawing.Color.Black;
			this.labelHint2.Text = MainDialog.Translate( "Id_TT_LTR_textFileName_noError" );
			return;
		}

		/// <summary>
		/// FileName dialog shown. Set icon and translate texts.
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void FileName_Shown( object sender, EventArgs e ){
			if( this.m_mainDialog != null ) {
				// The icon follows the fieldbus type of the main dialog; without a main dialog the
				// default icon stays.
				if( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ) {
					this.Icon = MainDialog.m_icoDPMon;
				}
				else if( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater ) {
					this.Icon = MainDialog.m_icoDPMonRep;
				}
				else if( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master ) {
					this.Icon = MainDialog.m_icoPbMaster;
				}
				else if( ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus ) ) {
					this.Icon = MainDialog.m_icoPA1Mon;
				}
				else if( ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA )
					  || ( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA ) ) {
					this.Icon = MainDialog.m_icoPA2Mon;
				}
				if( this.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet ) {
					this.Icon = MainDialog.m_icoPNMon;
				}
			}
			// Applies the current language to the registered controls; labelHint2 is handled per
			// keystroke.
			this.OnLanguageChanged();
			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.</param>
		protected override void Dispose( Boolean disposing ) {
			if( disposing && ( components != null ) ) {
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.textName = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelHint = new System.Windows.Forms.Label();
			this.labelHint2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point( 12, 48 );
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size( 156, 20 );
			this.textName.TabIndex = 0;
			this.textName.TextChanged += new System.EventHandler( this.textName_TextChanged );
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point( 12, 110 );
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size( 75, 23 );
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler( this.buttonOk_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 93, 110 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// labelHint
			// 
			this.labelHint.Location = new System.Drawing.Point( 9, 13 );
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size( 168, 32 );
			this.labelHint.TabIndex = 3;
			this.labelHint.Text = "Hint";
			// 
			// labelHint2
			// 
			this.labelHint2.Location = new System.Drawing.Point( 9, 75 );
			this.labelHint2.Name = "labelHint2";
			this.labelHint2.Size = new System.Drawing.Size( 165, 32 );
			this.labelHint2.TabIndex = 4;
			this.labelHint2.Text = "Hint";
			// 
			// FileName
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 184, 147 );
			this.Controls.Add( this.labelHint2 );
			this.Controls.Add( this.labelHint );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOk );
			this.Controls.Add( this.textName );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size( 190, 172 );
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size( 190, 172 );
			this.Name = "FileName";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FileName";
			this.Shown += new System.EventHandler( this.FileName_Shown );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion
	}
}

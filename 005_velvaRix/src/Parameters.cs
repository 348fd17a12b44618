namespace velvaRix
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using jalreLin;

	/// <summary>
	/// Dialog for showing diagnosis frame or service parameters. 
	/// </summary>
	public class Parameters : DialogTranslationBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private System.Windows.Forms.RichTextBox richTextParam;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.ComboBox comboBoxClass;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be disposed, otherwise <c>false</c>.</param>
		protected override void Dispose(Boolean disposing) {
			if(disposing && (this.components != null))
				this.components.Dispose();

			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.richTextParam = new System.Windows.Forms.RichTextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.comboBoxClass = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// richTextParam
			// 
			this.richTextParam.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextParam.Location = new System.Drawing.Point(13, 13);
			this.richTextParam.Name = "richTextParam";
			this.richTextParam.ReadOnly = true;
			this.richTextParam.Size = new System.Drawing.Size(517, 272);
			this.richTextParam.TabIndex = 1;
			this.richTextParam.Text = "";
			this.richTextParam.WordWrap = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(455, 291);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// comboBoxClass
			// 
			this.comboBoxClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.comboBoxClass.FormattingEnabled = true;
			this.comboBoxClass.Location = new System.Drawing.Point(12, 293);
			this.comboBoxClass.Name = "comboBoxClass";
			this.comboBoxClass.Size = new System.Drawing.Size(121, 21);
			this.comboBoxClass.TabIndex = 2;
			this.comboBoxClass.Visible = false;
			this.comboBoxClass.SelectedIndexChanged += new System.EventHandler(this.comboBoxClass_SelectedIndexChanged);
			// 
			// Parameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(542, 326);
			this.Controls.Add(this.comboBoxClass);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.richTextParam);
			this.Name = "Parameters";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parameters";
			this.Shown += new System.EventHandler(this.Parameters_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enumeration for different parameter decode types
		/// </summary>
		public enum eDecodeType
		{
			/// <summary>
			/// Default value; a dialog left at this type shows an empty text box.
			/// </summary>
			eUnknown = 0,
			eDllParameter,
			eDllService,
			eFmsData,
			ePN_RPC,
			ePN_L3
		}

		/// <summary>
		/// Enumeration for different error types
		/// </summary>
		private enum eErrorType
		{
			eStandard = 0,
			ePI,
			eOD
		}

		/// <summary>
		/// Parent Object if no MainDialog is avaiable
		/// </summary>
		public Telegram m_parent = null;
		/// <summary>
		/// PROFIBUS Telegram parameters or service data, which should be shown
		/// </summary>
		public TelegramData_FF_DLL m_data = null;
		/// <summary>
		/// Profinet Level 3 Telegram parameters or service data, which should be shown
		/// </summary>
		public TelegramData_PN_L3 m_PN_L3_Data = null;
		/// <summary>
		/// Decode Type selection. Has to be initialized before dialog is called!
		/// </summary>
		private eDecodeType m_eDecodeType = eDecodeType.eUnknown;
		/// <summary>
		/// Profibus parameter decoder
		/// </summary>
		private ParamDecoder_FF m_PD_FF = null;
		/// <summary>
		/// Profinet parameter decoder
		/// </summary>
		private ParamDecoder_Profinet m_PD_Profinet = null;
		/// <summary>
		/// Info box string for decoded Profibus service data
		/// </summary>
		public String m_sInfoString = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public Parameters() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Registered controls get translated texts, and the call below applies the current
			// language at once. The text box and combo box are not registered.
			m_lstDlgObjects.Add( this );
			m_lstDlgObjects.Add( this.buttonClose );
			OnLanguageChanged();
		}
		
		/// <summary>
		/// Set up decoding type
		/// </summary>
		/// <param name="decodeType">Field bus type and service/pdu type</param>
		public void SetDecodeType( eDecodeType decodeType ){
			m_eDecodeType = decodeType;

			// Call this only after m_data, m_PN_L3_Data and m_parent are set. The decoders receive
			// the values current at this call, and the PROFIBUS types read m_parent here.
			if( m_eDecodeType == eDecodeType.eDllParameter || m_eDecodeType == eDecodeType.eDllService || m_eDecodeType == eDecodeType.eFmsData ) {
				m_PD_FF = new ParamDecoder_FF();
				m_PD_FF.m_data = m_data;
				m_PD_FF.m_TelHandler = m_parent.m_TelHandler;
			}
			// The two groups do not overlap, so at most one decoder is created; eUnknown creates
			// none.
			if( m_eDecodeType == eDecodeType.ePN_L3 || m_eDecodeType == eDecodeType.ePN_RPC ) {
				m_PD_Profinet = new ParamDecoder_Profinet();
				m_PD_Profinet.m_PN_L3_Data = m_PN_L3_Data;
			}

			return;
		}

		/// <summary>
		/// Button Close clicked
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void buttonClose_Click( object sender, EventArgs e ) {
			if( m_parent != null ) {
				// Stores the zoom for the next Parameters dialog, which reads it in DecodeAllData.
				// Escape also lands here through CancelButton; other ways of closing do not store
				// it.
				m_parent.m_mainDialog.m_fltRichZoomFactor = richTextParam.ZoomFactor;
			}
			Close();

			return;
		}

		/// <summary>
		/// Decoded parameter box is shown. Fill in selected decoded data. 
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void Parameters_Shown( object sender, EventArgs e ){
			// Every later step needs the parent, its telegram handler and its main dialog.
			if( m_parent == null || m_parent.m_TelHandler == null || m_parent.m_mainDialog == null ) {
				Close(); // prevent dialog opened on first start
				return;
			}
			if( m_parent != null && m_parent.m_mainDialog != null ) {
				// Fieldbus types not listed keep the form's default icon.
				if( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ) {
					this.Icon = MainDialog.m_icoDPMon;
				}
				else if( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater ) {
					this.Icon = MainDialog.m_icoDPMonRep;
				}
				else if( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master ){
					this.Icon = MainDialog.m_icoPbMaster;
				}
				else if( ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1   )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus ) ) {
					this.Icon = MainDialog.m_icoPA1Mon;
				}
				else if( ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA )
					  || ( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA ) ) {
					this.Icon = MainDialog.m_icoPA2Mon;
				}
				else if( m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet ) {
					this.Icon = MainDialog.m_icoPNMon;
				}
			}

			DecodeAllData();

			// Setting DataSource can raise SelectedIndexChanged. m_bInitialized is still false
			// here, so the handler returns and the decoded telegram stays in place.
			this.comboBoxClass.DataSource = Enum.GetValues( typeof( eFF_DllService ) );

			m_bInitialized = true;
			return;
		}

		/// <summary>
		/// Indicates if dialog has been initialised
		/// </summary>
		private Boolean m_bInitialized = false;

		/// <summary>
		/// Make combo box visible to test all messages, or show color coding
		/// </summary>
		/// <param name="sender"><see cref="System.Object"/> that has called this event.</param>
		/// <param name="e">Event Arguments.</param>
		private void comboBoxClass_SelectedIndexChanged( object sender, EventArgs e ) {
			// Ignores selection changes raised while the dialog is being filled.
			if( m_bInitialized == false ) return;

			m_data = new TelegramData_FF_DLL();
			// The same index is cast to both class and service. It equals the enum value only
			// while eFF_DllService values run from zero without gaps.
			m_data.m_eClass = ( eFF_DllClass )( UInt32 )( this.comboBoxClass.SelectedIndex );
			m_data.m_eService = ( eFF_DllService )( UInt32 )( this.comboBoxClass.SelectedIndex );
			// Test telegram of 30 parameter and 70 data bytes, all zero, with fixed addresses.
			m_data.m_byParam = new Byte[30];
			m_data.m_byData = new Byte[70];
			for( Int32 i = 0; i < 30; i++ )
				m_data.m_byParam[i] = 0;
			m_data.m_byData = new Byte[70];
			for( Int32 i = 0; i < 70; i++ )
				m_data.m_byData[i] = 0;
			m_data.m_byDAddr = new Byte[2];
			m_data.m_byDAddr[0] = 0x10;
			m_data.m_byDAddr[1] = 0x20;
			m_data.m_bySAddr1 = new Byte[2];
			m_data.m_bySAddr1[0] = 0x15;
			m_data.m_bySAddr1[1] = 0xF8;

			DecodeAllData();

			return;
		}

		/// <summary>
		/// Decode the selected telegram data and show it in the text box
		/// </summary>
		public void DecodeAllData(){

			// Cleared first, so an unknown type or a missing decoder leaves the box empty.
			this.richTextParam.Rtf = "";
			String rtfString = "";
			switch( m_eDecodeType ){
				case eDecodeType.eDllParameter:
					if( m_PD_FF != null )
						rtfString = m_PD_FF.DecodeDllParameters();
					break;
				case eDecodeType.eDllService:
					if( m_PD_FF != null )
						rtfString = m_PD_FF.DecodeDllService();
					break;
				case eDecodeType.eFmsData:
					if( m_PD_FF != null )
						rtfString = m_PD_FF.DecodeFmsData();
					break;
				case eDecodeType.ePN_RPC:
					if( m_PD_Profinet != null ){
						rtfString = m_PD_Profinet.DecodePN_RpcHeader();
						// Only the Profinet paths refresh m_sInfoString; PROFIBUS decoding leaves
						// the previous value.
						this.m_sInfoString = m_PD_Profinet.m_sInfoString;
					}
					break;
				case eDecodeType.ePN_L3:
					if( m_PD_Profinet != null ) {
						rtfString = m_PD_Profinet.DecodePN_L3();
						this.m_sInfoString = m_PD_Profinet.m_sInfoString;
					}
					break;
				case eDecodeType.eUnknown:
					break;
			}

			this.richTextParam.Rtf = rtfString;

			// Without a parent the zoom falls back to 1.0, no enlargement.
			if( m_parent != null ) {
				this.richTextParam.ZoomFactor = m_parent.m_mainDialog.m_fltRichZoomFactor;
			} else {
				this.richTextParam.ZoomFactor = 1.0F;
			}

			return;
		}
	}
}

/*
 * Declares the fields of one part of the FilterSelection dialog class, which derives from
 * DialogTranslationBase. There are three kinds: public fields that other code can read or set
 * directly, two private bool flags, and the Windows Forms controls the dialog is built from. The
 * controls are a tab control with four tab pages, five buttons, group boxes, and many check boxes
 * plus a few text boxes and labels. No behavior lives in this part of the class; it only holds
 * state. Every control reference is null until some code creates and assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace velvaRix
{
	/// <summary>
	/// Summary description for FilterSelection.
	/// </summary>
	public partial class FilterSelection : DialogTranslationBase
	{
		/// <summary>
		/// Public field rather than property, so any holder of the dialog can replace this
		/// reference with no notification or check.
		/// </summary>
		public MainDialog m_mainDialog;
		/// <summary>
		/// A second public reference typed as a plain Form, kept apart from m_mainDialog; the two
		/// may point to different objects.
		/// </summary>
		public Form m_parent;
		/// <summary>
		/// Public int with no range check here; it reads as 0 until something assigns it.
		/// </summary>
		public int m_lAddress;
		/// <summary>
		/// Like m_lAddress, a bare public int that defaults to 0, so a reader cannot tell "never
		/// set" from an explicit 0.
		/// </summary>
		public int m_lLayer;
		/// <summary>
		/// Defaults to false; assigning it only changes the flag and updates none of the controls.
		/// </summary>
		public bool m_bSettingsAccepted;
		/// <summary>
		/// The explicit false matches the default for bool, so removing the initializer would not
		/// change the starting value.
		/// </summary>
		private bool m_bAutomatedCheckAll = false;
		/// <summary>
		/// Starts false like m_bAutomatedCheckAll; both flags are private, so only members of this
		/// class can change them.
		/// </summary>
		private bool m_bSingleCheck = false;
		/// <summary>
		/// Holds the four tab pages declared below: tabAddress, tabLayer2, tabLayer7 and tabLayer8.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabAddress;
		private System.Windows.Forms.TabPage tabLayer2;
		private System.Windows.Forms.TabPage tabLayer7;
		/// <summary>
		/// Apply, Cancel and Ok are three separate Button fields; nothing here ties any of them to
		/// m_bSettingsAccepted.
		/// </summary>
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		/// <summary>
		/// Five start-delimiter check boxes follow, one suffixed SC and four suffixed SD1 to SD4.
		/// </summary>
		private System.Windows.Forms.GroupBox groupStartDelimiter;
		private System.Windows.Forms.CheckBox checkStartDelimiter_SC;
		private System.Windows.Forms.CheckBox checkStartDelimiter_SD4;
		private System.Windows.Forms.CheckBox checkStartDelimiter_SD3;
		private System.Windows.Forms.CheckBox checkStartDelimiter_SD2;
		private System.Windows.Forms.CheckBox checkStartDelimiter_SD1;
		/// <summary>
		/// Groups two check boxes and one text box; textSD2Length holds a string, so any numeric
		/// use of it must parse that text first.
		/// </summary>
		private System.Windows.Forms.GroupBox groupSD2;
		private System.Windows.Forms.CheckBox checkSD2LengthRepeat;
		private System.Windows.Forms.TextBox textSD2Length;
		private System.Windows.Forms.CheckBox checkSD2Length;
		/// <summary>
		/// The address check boxes that follow have suffixes running consecutively from 0 to 126,
		/// giving 127 separate fields and no array.
		/// </summary>
		private System.Windows.Forms.GroupBox groupAddress;
		/// <summary>
		/// Because each address box is its own field, reaching one by number needs a lookup or a
		/// mapping written out by hand.
		/// </summary>
		private System.Windows.Forms.CheckBox checkAddr0;
		private System.Windows.Forms.CheckBox checkAddr1;
		private System.Windows.Forms.CheckBox checkAddr2;
		private System.Windows.Forms.CheckBox checkAddr3;
		private System.Windows.Forms.CheckBox checkAddr4;
		private System.Windows.Forms.CheckBox checkAddr5;
		private System.Windows.Forms.CheckBox checkAddr6;
		private System.Windows.Forms.CheckBox checkAddr7;
		private System.Windows.Forms.CheckBox checkAddr8;
		private System.Windows.Forms.CheckBox checkAddr9;
		private System.Windows.Forms.CheckBox checkAddr10;
		private System.Windows.Forms.CheckBox checkAddr11;
		private System.Windows.Forms.CheckBox checkAddr12;
		private System.Windows.Forms.CheckBox checkAddr13;
		private System.Windows.Forms.CheckBox checkAddr14;
		private System.Windows.Forms.CheckBox checkAddr15;
		private System.Windows.Forms.CheckBox checkAddr16;
		private System.Windows.Forms.CheckBox checkAddr17;
		private System.Windows.Forms.CheckBox checkAddr18;
		private System.Windows.Forms.CheckBox checkAddr19;
		private System.Windows.Forms.CheckBox checkAddr20;
		private System.Windows.Forms.CheckBox checkAddr21;
		private System.Windows.Forms.CheckBox checkAddr22;
		private System.Windows.Forms.CheckBox checkAddr23;
		private System.Windows.Forms.CheckBox checkAddr24;
		private System.Windows.Forms.CheckBox checkAddr25;
		private System.Windows.Forms.CheckBox checkAddr26;
		private System.Windows.Forms.CheckBox checkAddr27;
		private System.Windows.Forms.CheckBox checkAddr28;
		private System.Windows.Forms.CheckBox checkAddr29;
		private System.Windows.Forms.CheckBox checkAddr30;
		private System.Windows.Forms.CheckBox checkAddr31;
		private System.Windows.Forms.CheckBox checkAddr32;
		private System.Windows.Forms.CheckBox checkAddr33;
		private System.Windows.Forms.CheckBox checkAddr34;
		private System.Windows.Forms.CheckBox checkAddr35;
		private System.Windows.Forms.CheckBox checkAddr36;
		private System.Windows.Forms.CheckBox checkAddr37;
		private System.Windows.Forms.CheckBox checkAddr38;
		private System.Windows.Forms.CheckBox checkAddr39;
		private System.Windows.Forms.CheckBox checkAddr40;
		private System.Windows.Forms.CheckBox checkAddr41;
		private System.Windows.Forms.CheckBox checkAddr42;
		private System.Windows.Forms.CheckBox checkAddr43;
		private System.Windows.Forms.CheckBox checkAddr44;
		private System.Windows.Forms.CheckBox checkAddr45;
		private System.Windows.Forms.CheckBox checkAddr46;
		private System.Windows.Forms.CheckBox checkAddr47;
		private System.Windows.Forms.CheckBox checkAddr48;
		private System.Windows.Forms.CheckBox checkAddr49;
		private System.Windows.Forms.CheckBox checkAddr50;
		private System.Windows.Forms.CheckBox checkAddr51;
		private System.Windows.Forms.CheckBox checkAddr52;
		private System.Windows.Forms.CheckBox checkAddr53;
		private System.Windows.Forms.CheckBox checkAddr54;
		private System.Windows.Forms.CheckBox checkAddr55;
		private System.Windows.Forms.CheckBox checkAddr56;
		private System.Windows.Forms.CheckBox checkAddr57;
		private System.Windows.Forms.CheckBox checkAddr58;
		private System.Windows.Forms.CheckBox checkAddr59;
		private System.Windows.Forms.CheckBox checkAddr60;
		private System.Windows.Forms.CheckBox checkAddr61;
		private System.Windows.Forms.CheckBox checkAddr62;
		private System.Windows.Forms.CheckBox checkAddr63;
		private System.Windows.Forms.CheckBox checkAddr64;
		private System.Windows.Forms.CheckBox checkAddr65;
		private System.Windows.Forms.CheckBox checkAddr66;
		private System.Windows.Forms.CheckBox checkAddr67;
		private System.Windows.Forms.CheckBox checkAddr68;
		private System.Windows.Forms.CheckBox checkAddr69;
		private System.Windows.Forms.CheckBox checkAddr70;
		private System.Windows.Forms.CheckBox checkAddr71;
		private System.Windows.Forms.CheckBox checkAddr72;
		private System.Windows.Forms.CheckBox checkAddr73;
		private System.Windows.Forms.CheckBox checkAddr74;
		private System.Windows.Forms.CheckBox checkAddr75;
		private System.Windows.Forms.CheckBox checkAddr76;
		private System.Windows.Forms.CheckBox checkAddr77;
		private System.Windows.Forms.CheckBox checkAddr78;
		private System.Windows.Forms.CheckBox checkAddr79;
		private System.Windows.Forms.CheckBox checkAddr80;
		private System.Windows.Forms.CheckBox checkAddr81;
		private System.Windows.Forms.CheckBox checkAddr82;
		private System.Windows.Forms.CheckBox checkAddr83;
		private System.Windows.Forms.CheckBox checkAddr84;
		private System.Windows.Forms.CheckBox checkAddr85;
		private System.Windows.Forms.CheckBox checkAddr86;
		private System.Windows.Forms.CheckBox checkAddr87;
		private System.Windows.Forms.CheckBox checkAddr88;
		private System.Windows.Forms.CheckBox checkAddr89;
		private System.Windows.Forms.CheckBox checkAddr90;
		private System.Windows.Forms.CheckBox checkAddr91;
		private System.Windows.Forms.CheckBox checkAddr92;
		private System.Windows.Forms.CheckBox checkAddr93;
		private System.Windows.Forms.CheckBox checkAddr94;
		private System.Windows.Forms.CheckBox checkAddr95;
		private System.Windows.Forms.CheckBox checkAddr96;
		private System.Windows.Forms.CheckBox checkAddr97;
		private System.Windows.Forms.CheckBox checkAddr98;
		private System.Windows.Forms.CheckBox checkAddr99;
		private System.Windows.Forms.CheckBox checkAddr100;
		private System.Windows.Forms.CheckBox checkAddr101;
		private System.Windows.Forms.CheckBox checkAddr102;
		private System.Windows.Forms.CheckBox checkAddr103;
		private System.Windows.Forms.CheckBox checkAddr104;
		private System.Windows.Forms.CheckBox checkAddr105;
		private System.Windows.Forms.CheckBox checkAddr106;
		private System.Windows.Forms.CheckBox checkAddr107;
		private System.Windows.Forms.CheckBox checkAddr108;
		private System.Windows.Forms.CheckBox checkAddr109;
		private System.Windows.Forms.CheckBox checkAddr110;
		private System.Windows.Forms.CheckBox checkAddr111;
		private System.Windows.Forms.CheckBox checkAddr112;
		private System.Windows.Forms.CheckBox checkAddr113;
		private System.Windows.Forms.CheckBox checkAddr114;
		private System.Windows.Forms.CheckBox checkAddr115;
		private System.Windows.Forms.CheckBox checkAddr116;
		private System.Windows.Forms.CheckBox checkAddr117;
		private System.Windows.Forms.CheckBox checkAddr118;
		private System.Windows.Forms.CheckBox checkAddr119;
		private System.Windows.Forms.CheckBox checkAddr120;
		private System.Windows.Forms.CheckBox checkAddr121;
		private System.Windows.Forms.CheckBox checkAddr122;
		private System.Windows.Forms.CheckBox checkAddr123;
		private System.Windows.Forms.CheckBox checkAddr124;
		private System.Windows.Forms.CheckBox checkAddr125;
		private System.Windows.Forms.CheckBox checkAddr126;
		/// <summary>
		/// The SSAP and DSAP groups each hold nine check boxes with the same nine suffixes, ChkCfg
		/// through Nil.
		/// </summary>
		private System.Windows.Forms.GroupBox groupSSAP;
		private System.Windows.Forms.CheckBox checkSSAP_ChkCfg;
		private System.Windows.Forms.CheckBox checkSSAP_SetPrm;
		private System.Windows.Forms.CheckBox checkSSAP_SlaveDiagnosis;
		private System.Windows.Forms.CheckBox checkSSAP_GetCfg;
		private System.Windows.Forms.CheckBox checkSSAP_GlobalControl;
		private System.Windows.Forms.CheckBox checkSSAP_RdOutp;
		private System.Windows.Forms.CheckBox checkSSAP_RdInp;
		private System.Windows.Forms.CheckBox checkSSAP_SetSlaveAdd;
		private System.Windows.Forms.CheckBox checkSSAP_Nil;
		/// <summary>
		/// This group mirrors groupSSAP box for box; a change to one set of suffixes leaves the
		/// other untouched unless it is edited too.
		/// </summary>
		private System.Windows.Forms.GroupBox groupDSAP;
		private System.Windows.Forms.CheckBox checkDSAP_ChkCfg;
		private System.Windows.Forms.CheckBox checkDSAP_SetPrm;
		private System.Windows.Forms.CheckBox checkDSAP_SlaveDiagnosis;
		private System.Windows.Forms.CheckBox checkDSAP_GetCfg;
		private System.Windows.Forms.CheckBox checkDSAP_GlobalControl;
		private System.Windows.Forms.CheckBox checkDSAP_RdOutp;
		private System.Windows.Forms.CheckBox checkDSAP_RdInp;
		private System.Windows.Forms.CheckBox checkDSAP_SetSlaveAdd;
		private System.Windows.Forms.CheckBox checkDSAP_Nil;
		/// <summary>
		/// Nine function-code boxes follow directly; five more with the same FC prefix appear
		/// further down, fourteen in all.
		/// </summary>
		private System.Windows.Forms.GroupBox groupFunctionsCode;
		private System.Windows.Forms.CheckBox checkFC_SC;
		private System.Windows.Forms.CheckBox checkFC_SRD_HIGH;
		private System.Windows.Forms.CheckBox checkFC_SRD_LOW;
		private System.Windows.Forms.CheckBox checkFC_SDN_HIGH;
		private System.Windows.Forms.CheckBox checkFC_SDN_LOW;
		private System.Windows.Forms.CheckBox checkFC_FDL_STATUS;
		private System.Windows.Forms.CheckBox checkFC_TOKEN;
		private System.Windows.Forms.CheckBox checkFC_SDA_HIGH;
		private System.Windows.Forms.CheckBox checkFC_SDA_LOW;
		/// <summary>
		/// Shares eight suffixes with the SSAP and DSAP sets but has DataExchange in place of Nil.
		/// </summary>
		private System.Windows.Forms.GroupBox groupDPService;
		private System.Windows.Forms.CheckBox checkDPService_ChkCfg;
		private System.Windows.Forms.CheckBox checkDPService_SetPrm;
		private System.Windows.Forms.CheckBox checkDPService_SlaveDiagnosis;
		private System.Windows.Forms.CheckBox checkDPService_GetCfg;
		private System.Windows.Forms.CheckBox checkDPService_GlobalControl;
		private System.Windows.Forms.CheckBox checkDPService_RdOutp;
		private System.Windows.Forms.CheckBox checkDPService_RdInp;
		private System.Windows.Forms.CheckBox checkDPService_SetSlaveAdd;
		private System.Windows.Forms.CheckBox checkDPService_DataExchange;
		/// <summary>
		/// Fifteen check boxes with the MSAC2 prefix follow, covering request, response and error
		/// names.
		/// </summary>
		private System.Windows.Forms.GroupBox groupMSAC2;
		private System.Windows.Forms.CheckBox checkMSAC2_DtReq;
		private System.Windows.Forms.CheckBox checkMSAC2_WriteReq;
		private System.Windows.Forms.CheckBox checkMSAC2_ReadReq;
		private System.Windows.Forms.CheckBox checkMSAC2_PollReq;
		private System.Windows.Forms.CheckBox checkMSAC2_IdleReq;
		private System.Windows.Forms.CheckBox checkMSAC2_AbortReq;
		private System.Windows.Forms.CheckBox checkMSAC2_InitReq;
		private System.Windows.Forms.CheckBox checkMSAC2_DtResp;
		private System.Windows.Forms.CheckBox checkMSAC2_WriteResp;
		private System.Windows.Forms.CheckBox checkMSAC2_ReadResp;
		private System.Windows.Forms.CheckBox checkMSAC2_InitResp;
		private System.Windows.Forms.CheckBox checkMSAC2_DtErr;
		private System.Windows.Forms.CheckBox checkMSAC2_WriteErr;
		private System.Windows.Forms.CheckBox checkMSAC2_ReadErr;
		private System.Windows.Forms.CheckBox checkMSAC2_IdleResp;
		/// <summary>
		/// The fourth page of tabControl1, declared apart from the other three pages.
		/// </summary>
		private System.Windows.Forms.TabPage tabLayer8;
		/// <summary>
		/// Pairs checkIndex and checkSlot with textIndex and textSlot and their labels; both text
		/// boxes hold strings that must be parsed before they can be used as numbers.
		/// </summary>
		private System.Windows.Forms.GroupBox groupSlotIndex;
		private System.Windows.Forms.CheckBox checkIndex;
		private System.Windows.Forms.CheckBox checkSlot;
		private System.Windows.Forms.Label labelIndex;
		private System.Windows.Forms.TextBox textIndex;
		private System.Windows.Forms.Label labelSlot;
		private System.Windows.Forms.TextBox textSlot;
		/// <summary>
		/// A single check box declared with no group box next to it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkGroupAddress;
		/// <summary>
		/// A group box with no control declared directly after it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupDPData;
		/// <summary>
		/// Load and Save are Buttons alongside Apply, Cancel and Ok, making five Button fields in
		/// this class.
		/// </summary>
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonSave;
		/// <summary>
		/// Followed by two check boxes, checkParam and checkProcess.
		/// </summary>
		private System.Windows.Forms.GroupBox groupL8Service;
		private System.Windows.Forms.CheckBox checkParam;
		private System.Windows.Forms.CheckBox checkProcess;
        /// <summary>
        /// These five function-code boxes are declared apart from the other nine.
        /// </summary>
        private System.Windows.Forms.CheckBox checkFC_ACK_NEG_RS;
        private System.Windows.Forms.CheckBox checkFC_ACK_NEG;
        private System.Windows.Forms.CheckBox checkFC_LSAP_STATUS;
        private System.Windows.Forms.CheckBox checkFC_ACK_NEG_RR;
        private System.Windows.Forms.CheckBox checkFC_ACK_POS;
		/// <summary>
		/// Typed only as IContainer, so this field says nothing about which components it holds.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}
}

namespace velvaRix
{
    partial class FilterSelection : DialogTranslationBase
    {
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAddress = new System.Windows.Forms.TabPage();
            this.checkGroupAddress = new System.Windows.Forms.CheckBox();
            this.groupAddress = new System.Windows.Forms.GroupBox();
            this.checkAddr0 = new System.Windows.Forms.CheckBox();
            this.checkAddr1 = new System.Windows.Forms.CheckBox();
            this.checkAddr2 = new System.Windows.Forms.CheckBox();
            this.checkAddr3 = new System.Windows.Forms.CheckBox();
            this.checkAddr4 = new System.Windows.Forms.CheckBox();
            this.checkAddr5 = new System.Windows.Forms.CheckBox();
            this.checkAddr6 = new System.Windows.Forms.CheckBox();
            this.checkAddr7 = new System.Windows.Forms.CheckBox();
            this.checkAddr8 = new System.Windows.Forms.CheckBox();
            this.checkAddr9 = new System.Windows.Forms.CheckBox();
            this.checkAddr10 = new System.Windows.Forms.CheckBox();
            this.checkAddr11 = new System.Windows.Forms.CheckBox();
            this.checkAddr12 = new System.Windows.Forms.CheckBox();
            this.checkAddr13 = new System.Windows.Forms.CheckBox();
            this.checkAddr14 = new System.Windows.Forms.CheckBox();
            this.checkAddr15 = new System.Windows.Forms.CheckBox();
            this.checkAddr16 = new System.Windows.Forms.CheckBox();
            this.checkAddr17 = new System.Windows.Forms.CheckBox();
            this.checkAddr18 = new System.Windows.Forms.CheckBox();
            this.checkAddr19 = new System.Windows.Forms.CheckBox();
            this.checkAddr20 = new System.Windows.Forms.CheckBox();
            this.checkAddr21 = new System.Windows.Forms.CheckBox();
            this.checkAddr22 = new System.Windows.Forms.CheckBox();
            this.checkAddr23 = new System.Windows.Forms.CheckBox();
            this.checkAddr24 = new System.Windows.Forms.CheckBox();
            this.checkAddr25 = new System.Windows.Forms.CheckBox();
            this.checkAddr26 = new System.Windows.Forms.CheckBox();
            this.checkAddr27 = new System.Windows.Forms.CheckBox();
            this.checkAddr28 = new System.Windows.Forms.CheckBox();
            this.checkAddr29 = new System.Windows.Forms.CheckBox();
            this.checkAddr30 = new System.Windows.Forms.CheckBox();
            this.checkAddr31 = new System.Windows.Forms.CheckBox();
            this.checkAddr32 = new System.Windows.Forms.CheckBox();
            this.checkAddr33 = new System.Windows.Forms.CheckBox();
            this.checkAddr34 = new System.Windows.Forms.CheckBox();
            this.checkAddr35 = new System.Windows.Forms.CheckBox();
            this.checkAddr36 = new System.Windows.Forms.CheckBox();
            this.checkAddr37 = new System.Windows.Forms.CheckBox();
            this.checkAddr38 = new System.Windows.Forms.CheckBox();
            this.checkAddr39 = new System.Windows.Forms.CheckBox();
            this.checkAddr40 = new System.Windows.Forms.CheckBox();
            this.checkAddr41 = new System.Windows.Forms.CheckBox();
            this.checkAddr42 = new System.Windows.Forms.CheckBox();
            this.checkAddr43 = new System.Windows.Forms.CheckBox();
            this.checkAddr44 = new System.Windows.Forms.CheckBox();
            this.checkAddr45 = new System.Windows.Forms.CheckBox();
            this.checkAddr46 = new System.Windows.Forms.CheckBox();
            this.checkAddr47 = new System.Windows.Forms.CheckBox();
            this.checkAddr48 = new System.Windows.Forms.CheckBox();
            this.checkAddr49 = new System.Windows.Forms.CheckBox();
            this.checkAddr50 = new System.Windows.Forms.CheckBox();
            this.checkAddr51 = new System.Windows.Forms.CheckBox();
            this.checkAddr52 = new System.Windows.Forms.CheckBox();
            this.checkAddr53 = new System.Windows.Forms.CheckBox();
            this.checkAddr54 = new System.Windows.Forms.CheckBox();
            this.checkAddr55 = new System.Windows.Forms.CheckBox();
            this.checkAddr56 = new System.Windows.Forms.CheckBox();
            this.checkAddr57 = new System.Windows.Forms.CheckBox();
            this.checkAddr58 = new System.Windows.Forms.CheckBox();
            this.checkAddr59 = new System.Windows.Forms.CheckBox();
            this.checkAddr60 = new System.Windows.Forms.CheckBox();
            this.checkAddr61 = new System.Windows.Forms.CheckBox();
            this.checkAddr62 = new System.Windows.Forms.CheckBox();
            this.checkAddr63 = new System.Windows.Forms.CheckBox();
            this.checkAddr64 = new System.Windows.Forms.CheckBox();
            this.checkAddr65 = new System.Windows.Forms.CheckBox();
            this.checkAddr66 = new System.Windows.Forms.CheckBox();
            this.checkAddr67 = new System.Windows.Forms.CheckBox();
            this.checkAddr68 = new System.Windows.Forms.CheckBox();
            this.checkAddr69 = new System.Windows.Forms.CheckBox();
            this.checkAddr70 = new System.Windows.Forms.CheckBox();
            this.checkAddr71 = new System.Windows.Forms.CheckBox();
            this.checkAddr72 = new System.Windows.Forms.CheckBox();
            this.checkAddr73 = new System.Windows.Forms.CheckBox();
            this.checkAddr74 = new System.Windows.Forms.CheckBox();
            this.checkAddr75 = new System.Windows.Forms.CheckBox();
            this.checkAddr76 = new System.Windows.Forms.CheckBox();
            this.checkAddr77 = new System.Windows.Forms.CheckBox();
            this.checkAddr78 = new System.Windows.Forms.CheckBox();
            this.checkAddr79 = new System.Windows.Forms.CheckBox();
            this.checkAddr80 = new System.Windows.Forms.CheckBox();
            this.checkAddr81 = new System.Windows.Forms.CheckBox();
            this.checkAddr82 = new System.Windows.Forms.CheckBox();
            this.checkAddr83 = new System.Windows.Forms.CheckBox();
            this.checkAddr84 = new System.Windows.Forms.CheckBox();
            this.checkAddr85 = new System.Windows.Forms.CheckBox();
            this.checkAddr86 = new System.Windows.Forms.CheckBox();
            this.checkAddr87 = new System.Windows.Forms.CheckBox();
            this.checkAddr88 = new System.Windows.Forms.CheckBox();
            this.checkAddr89 = new System.Windows.Forms.CheckBox();
            this.checkAddr90 = new System.Windows.Forms.CheckBox();
            this.checkAddr91 = new System.Windows.Forms.CheckBox();
            this.checkAddr92 = new System.Windows.Forms.CheckBox();
            this.checkAddr93 = new System.Windows.Forms.CheckBox();
            this.checkAddr94 = new System.Windows.Forms.CheckBox();
            this.checkAddr95 = new System.Windows.Forms.CheckBox();
            this.checkAddr96 = new System.Windows.Forms.CheckBox();
            this.checkAddr97 = new System.Windows.Forms.CheckBox();
            this.checkAddr98 = new System.Windows.Forms.CheckBox();
            this.checkAddr99 = new System.Windows.Forms.CheckBox();
            this.checkAddr100 = new System.Windows.Forms.CheckBox();
            this.checkAddr101 = new System.Windows.Forms.CheckBox();
            this.checkAddr102 = new System.Windows.Forms.CheckBox();
            this.checkAddr103 = new System.Windows.Forms.CheckBox();
            this.checkAddr104 = new System.Windows.Forms.CheckBox();
            this.checkAddr105 = new System.Windows.Forms.CheckBox();
            this.checkAddr106 = new System.Windows.Forms.CheckBox();
            this.checkAddr107 = new System.Windows.Forms.CheckBox();
            this.checkAddr108 = new System.Windows.Forms.CheckBox();
            this.checkAddr109 = new System.Windows.Forms.CheckBox();
            this.checkAddr110 = new System.Windows.Forms.CheckBox();
            this.checkAddr111 = new System.Windows.Forms.CheckBox();
            this.checkAddr112 = new System.Windows.Forms.CheckBox();
            this.checkAddr113 = new System.Windows.Forms.CheckBox();
            this.checkAddr114 = new System.Windows.Forms.CheckBox();
            this.checkAddr115 = new System.Windows.Forms.CheckBox();
            this.checkAddr116 = new System.Windows.Forms.CheckBox();
            this.checkAddr117 = new System.Windows.Forms.CheckBox();
            this.checkAddr118 = new System.Windows.Forms.CheckBox();
            this.checkAddr119 = new System.Windows.Forms.CheckBox();
            this.checkAddr120 = new System.Windows.Forms.CheckBox();
            this.checkAddr121 = new System.Windows.Forms.CheckBox();
            this.checkAddr122 = new System.Windows.Forms.CheckBox();
            this.checkAddr123 = new System.Windows.Forms.CheckBox();
            this.checkAddr124 = new System.Windows.Forms.CheckBox();
            this.checkAddr125 = new System.Windows.Forms.CheckBox();
            this.checkAddr126 = new System.Windows.Forms.CheckBox();
            this.tabLayer2 = new System.Windows.Forms.TabPage();
            this.groupFunctionsCode = new System.Windows.Forms.GroupBox();
            this.checkFC_ACK_NEG_RS = new System.Windows.Forms.CheckBox();
            this.checkFC_ACK_NEG = new System.Windows.Forms.CheckBox();
            this.checkFC_LSAP_STATUS = new System.Windows.Forms.CheckBox();
            this.checkFC_FDL_STATUS = new System.Windows.Forms.CheckBox();
            this.checkFC_TOKEN = new System.Windows.Forms.CheckBox();
            this.checkFC_SDA_HIGH = new System.Windows.Forms.CheckBox();
            this.checkFC_SDA_LOW = new System.Windows.Forms.CheckBox();
            this.checkFC_ACK_NEG_RR = new System.Windows.Forms.CheckBox();
            this.checkFC_ACK_POS = new System.Windows.Forms.CheckBox();
            this.checkFC_SC = new System.Windows.Forms.CheckBox();
            this.checkFC_SRD_HIGH = new System.Windows.Forms.CheckBox();
            this.checkFC_SRD_LOW = new System.Windows.Forms.CheckBox();
            this.checkFC_SDN_HIGH = new System.Windows.Forms.CheckBox();
            this.checkFC_SDN_LOW = new System.Windows.Forms.CheckBox();
            this.groupDSAP = new System.Windows.Forms.GroupBox();
            this.checkDSAP_ChkCfg = new System.Windows.Forms.CheckBox();
            this.checkDSAP_SetPrm = new System.Windows.Forms.CheckBox();
            this.checkDSAP_SlaveDiagnosis = new System.Windows.Forms.CheckBox();
            this.checkDSAP_GetCfg = new System.Windows.Forms.CheckBox();
            this.checkDSAP_GlobalControl = new System.Windows.Forms.CheckBox();
            this.checkDSAP_RdOutp = new System.Windows.Forms.CheckBox();
            this.checkDSAP_RdInp = new System.Windows.Forms.CheckBox();
            this.checkDSAP_SetSlaveAdd = new System.Windows.Forms.CheckBox();
            this.checkDSAP_Nil = new System.Windows.Forms.CheckBox();
            this.groupSSAP = new System.Windows.Forms.GroupBox();
            this.checkSSAP_ChkCfg = new System.Windows.Forms.CheckBox();
            this.checkSSAP_SetPrm = new System.Windows.Forms.CheckBox();
            this.checkSSAP_SlaveDiagnosis = new System.Windows.Forms.CheckBox();
            this.checkSSAP_GetCfg = new System.Windows.Forms.CheckBox();
            this.checkSSAP_GlobalControl = new System.Windows.Forms.CheckBox();
            this.checkSSAP_RdOutp = new System.Windows.Forms.CheckBox();
            this.checkSSAP_RdInp = new System.Windows.Forms.CheckBox();
            this.checkSSAP_SetSlaveAdd = new System.Windows.Forms.CheckBox();
            this.checkSSAP_Nil = new System.Windows.Forms.CheckBox();
            this.groupSD2 = new System.Windows.Forms.GroupBox();
            this.checkSD2LengthRepeat = new System.Windows.Forms.CheckBox();
            this.textSD2Length = new System.Windows.Forms.TextBox();
            this.checkSD2Length = new System.Windows.Forms.CheckBox();
            this.groupStartDelimiter = new System.Windows.Forms.GroupBox();
            this.checkStartDelimiter_SC = new System.Windows.Forms.CheckBox();
            this.checkStartDelimiter_SD4 = new System.Windows.Forms.CheckBox();
            this.checkStartDelimiter_SD3 = new System.Windows.Forms.CheckBox();
            this.checkStartDelimiter_SD2 = new System.Windows.Forms.CheckBox();
            this.checkStartDelimiter_SD1 = new System.Windows.Forms.CheckBox();
            this.tabLayer7 = new System.Windows.Forms.TabPage();
            this.groupMSAC2 = new System.Windows.Forms.GroupBox();
            this.checkMSAC2_DtErr = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_WriteErr = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_ReadErr = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_IdleResp = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_DtResp = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_WriteResp = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_ReadResp = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_InitResp = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_PollReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_IdleReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_AbortReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_DtReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_WriteReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_ReadReq = new System.Windows.Forms.CheckBox();
            this.checkMSAC2_InitReq = new System.Windows.Forms.CheckBox();
            this.groupDPService = new System.Windows.Forms.GroupBox();
            this.checkDPService_ChkCfg = new System.Windows.Forms.CheckBox();
            this.checkDPService_SetPrm = new System.Windows.Forms.CheckBox();
            this.checkDPService_SlaveDiagnosis = new System.Windows.Forms.CheckBox();
            this.checkDPService_GetCfg = new System.Windows.Forms.CheckBox();
            this.checkDPService_GlobalControl = new System.Windows.Forms.CheckBox();
            this.checkDPService_RdOutp = new System.Windows.Forms.CheckBox();
            this.checkDPService_RdInp = new System.Windows.Forms.CheckBox();
            this.checkDPService_SetSlaveAdd = new System.Windows.Forms.CheckBox();
            this.checkDPService_DataExchange = new System.Windows.Forms.CheckBox();
            this.tabLayer8 = new System.Windows.Forms.TabPage();
            this.groupL8Service = new System.Windows.Forms.GroupBox();
            this.checkParam = new System.Windows.Forms.CheckBox();
            this.checkProcess = new System.Windows.Forms.CheckBox();
            this.groupDPData = new System.Windows.Forms.GroupBox();
            this.groupSlotIndex = new System.Windows.Forms.GroupBox();
            this.checkIndex = new System.Windows.Forms.CheckBox();
            this.checkSlot = new System.Windows.Forms.CheckBox();
            this.labelIndex = new System.Windows.Forms.Label();
            this.textIndex = new System.Windows.Forms.TextBox();
            this.labelSlot = new System.Windows.Forms.Label();
            this.textSlot = new System.Windows.Forms.TextBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabAddress.SuspendLayout();
            this.groupAddress.SuspendLayout();
            this.tabLayer2.SuspendLayout();
            this.groupFunctionsCode.SuspendLayout();
            this.groupDSAP.SuspendLayout();
            this.groupSSAP.SuspendLayout();
            this.groupSD2.SuspendLayout();
            this.groupStartDelimiter.SuspendLayout();
            this.tabLayer7.SuspendLayout();
            this.groupMSAC2.SuspendLayout();
            this.groupDPService.SuspendLayout();
            this.tabLayer8.SuspendLayout();
            this.groupL8Service.SuspendLayout();
            this.groupSlotIndex.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabAddress);
            this.tabControl1.Controls.Add(this.tabLayer2);
            this.tabControl1.Controls.Add(this.tabLayer7);
            this.tabControl1.Controls.Add(this.tabLayer8);
            this.tabControl1.Location = new System.Drawing.Point(13, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(581, 370);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabAddress
            // 
            this.tabAddress.Controls.Add(this.checkGroupAddress);
            this.tabAddress.Controls.Add(this.groupAddress);
            this.tabAddress.Location = new System.Drawing.Point(4, 22);
            this.tabAddress.Name = "tabAddress";
            this.tabAddress.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddress.Size = new System.Drawing.Size(573, 344);
            this.tabAddress.TabIndex = 0;
            this.tabAddress.Text = "Adresse";
            this.tabAddress.UseVisualStyleBackColor = true;
            // 
            // checkGroupAddress
            // 
            this.checkGroupAddress.AutoSize = true;
            this.checkGroupAddress.Location = new System.Drawing.Point(130, 6);
            this.checkGroupAddress.Name = "checkGroupAddress";
            this.checkGroupAddress.Size = new System.Drawing.Size(42, 17);
            this.checkGroupAddress.TabIndex = 127;
            this.checkGroupAddress.Text = "alle";
            this.checkGroupAddress.UseVisualStyleBackColor = true;
            this.checkGroupAddress.CheckedChanged += new System.EventHandler(this.checkGroupAddress_CheckedChanged);
            // 
            // groupAddress
            // 
            this.groupAddress.Controls.Add(this.checkAddr0);
            this.groupAddress.Controls.Add(this.checkAddr1);
            this.groupAddress.Controls.Add(this.checkAddr2);
            this.groupAddress.Controls.Add(this.checkAddr3);
            this.groupAddress.Controls.Add(this.checkAddr4);
            this.groupAddress.Controls.Add(this.checkAddr5);
            this.groupAddress.Controls.Add(this.checkAddr6);
            this.groupAddress.Controls.Add(this.checkAddr7);
            this.groupAddress.Controls.Add(this.checkAddr8);
            this.groupAddress.Controls.Add(this.checkAddr9);
            this.groupAddress.Controls.Add(this.checkAddr10);
            this.groupAddress.Controls.Add(this.checkAddr11);
            this.groupAddress.Controls.Add(this.checkAddr12);
            this.groupAddress.Controls.Add(this.checkAddr13);
            this.groupAddress.Controls.Add(this.checkAddr14);
            this.groupAddress.Controls.Add(this.checkAddr15);
            this.groupAddress.Controls.Add(this.checkAddr16);
            this.groupAddress.Controls.Add(this.checkAddr17);
            this.groupAddress.Controls.Add(this.checkAddr18);
            this.groupAddress.Controls.Add(this.checkAddr19);
            this.groupAddress.Controls.Add(this.checkAddr20);
            this.groupAddress.Controls.Add(this.checkAddr21);
            this.groupAddress.Controls.Add(this.checkAddr22);
            this.groupAddress.Controls.Add(this.checkAddr23);
            this.groupAddress.Controls.Add(this.checkAddr24);
            this.groupAddress.Controls.Add(this.checkAddr25);
            this.groupAddress.Controls.Add(this.checkAddr26);
            this.groupAddress.Controls.Add(this.checkAddr27);
            this.groupAddress.Controls.Add(this.checkAddr28);
            this.groupAddress.Controls.Add(this.checkAddr29);
            this.groupAddress.Controls.Add(this.checkAddr30);
            this.groupAddress.Controls.Add(this.checkAddr31);
            this.groupAddress.Controls.Add(this.checkAddr32);
            this.groupAddress.Controls.Add(this.checkAddr33);
            this.groupAddress.Controls.Add(this.checkAddr34);
            this.groupAddress.Controls.Add(this.checkAddr35);
            this.groupAddress.Controls.Add(this.checkAddr36);
            this.groupAddress.Controls.Add(this.checkAddr37);
            this.groupAddress.Controls.Add(this.checkAddr38);
            this.groupAddress.Controls.Add(this.checkAddr39);
            this.groupAddress.Controls.Add(this.checkAddr40);
            this.groupAddress.Controls.Add(this.checkAddr41);
            this.groupAddress.Controls.Add(this.checkAddr42);
            this.groupAddress.Controls.Add(this.checkAddr43);
            this.groupAddress.Controls.Add(this.checkAddr44);
            this.groupAddress.Controls.Add(this.checkAddr45);
            this.groupAddress.Controls.Add(this.checkAddr46);
            this.groupAddress.Controls.Add(this.checkAddr47);
            this.groupAddress.Controls.Add(this.checkAddr48);
            this.groupAddress.Controls.Add(this.checkAddr49);
            this.groupAddress.Controls.Add(this.checkAddr50);
            this.groupAddress.Controls.Add(this.checkAddr51);
            this.groupAddress.Controls.Add(this.checkAddr52);
            this.groupAddress.Controls.Add(this.checkAddr53);
            this.groupAddress.Controls.Add(this.checkAddr54);
            this.groupAddress.Controls.Add(this.checkAddr55);
            this.groupAddress.Controls.Add(this.checkAddr56);
            this.groupAddress.Controls.Add(this.checkAddr57);
            this.groupAddress.Controls.Add(this.checkAddr58);
            this.groupAddress.Controls.Add(this.checkAddr59);
            this.groupAddress.Controls.Add(this.checkAddr60);
            this.groupAddress.Controls.Add(this.checkAddr61);
            this.groupAddress.Controls.Add(this.checkAddr62);
            this.groupAddress.Controls.Add(this.checkAddr63);
            this.groupAddress.Controls.Add(this.checkAddr64);
            this.groupAddress.Controls.Add(this.checkAddr65);
            this.groupAddress.Controls.Add(this.checkAddr66);
            this.groupAddress.Controls.Add(this.checkAddr67);
            this.groupAddress.Controls.Add(this.checkAddr68);
            this.groupAddress.Controls.Add(this.checkAddr69);
            this.groupAddress.Controls.Add(this.checkAddr70);
            this.groupAddress.Controls.Add(this.checkAddr71);
            this.groupAddress.Controls.Add(this.checkAddr72);
            this.groupAddress.Controls.Add(this.checkAddr73);
            this.groupAddress.Controls.Add(this.checkAddr74);
            this.groupAddress.Controls.Add(this.checkAddr75);
            this.groupAddress.Controls.Add(this.checkAddr76);
            this.groupAddress.Controls.Add(this.checkAddr77);
            this.groupAddress.Controls.Add(this.checkAddr78);
            this.groupAddress.Controls.Add(this.checkAddr79);
            this.groupAddress.Controls.Add(this.checkAddr80);
            this.groupAddress.Controls.Add(this.checkAddr81);
            this.groupAddress.Controls.Add(this.checkAddr82);
            this.groupAddress.Controls.Add(this.checkAddr83);
            this.groupAddress.Controls.Add(this.checkAddr84);
            this.groupAddress.Controls.Add(this.checkAddr85);
            this.groupAddress.Controls.Add(this.checkAddr86);
            this.groupAddress.Controls.Add(this.checkAddr87);
            this.groupAddress.Controls.Add(this.checkAddr88);
            this.groupAddress.Controls.Add(this.checkAddr89);
            this.groupAddress.Controls.Add(this.checkAddr90);
            this.groupAddress.Controls.Add(this.checkAddr91);
            this.groupAddress.Controls.Add(this.checkAddr92);
            this.groupAddress.Controls.Add(this.checkAddr93);
            this.groupAddress.Controls.Add(this.checkAddr94);
            this.groupAddress.Controls.Add(this.checkAddr95);
            this.groupAddress.Controls.Add(this.checkAddr96);
            this.groupAddress.Controls.Add(this.checkAddr97);
            this.groupAddress.Controls.Add(this.checkAddr98);
            this.groupAddress.Controls.Add(this.checkAddr99);
            this.groupAddress.Controls.Add(this.checkAddr100);
            this.groupAddress.Controls.Add(this.checkAddr101);
            this.groupAddress.Controls.Add(this.checkAddr102);
            this.groupAddress.Controls.Add(this.checkAddr103);
            this.groupAddress.Controls.Add(this.checkAddr104);
            this.groupAddress.Controls.Add(this.checkAddr105);
            this.groupAddress.Controls.Add(this.checkAddr106);
            this.groupAddress.Controls.Add(this.checkAddr107);
            this.groupAddress.Controls.Add(this.checkAddr108);
            this.groupAddress.Controls.Add(this.checkAddr109);
            this.groupAddress.Controls.Add(this.checkAddr110);
            this.groupAddress.Controls.Add(this.checkAddr111);
            this.groupAddress.Controls.Add(this.checkAddr112);
            this.groupAddress.Controls.Add(this.checkAddr113);
            this.groupAddress.Controls.Add(this.checkAddr114);
            this.groupAddress.Controls.Add(this.checkAddr115);
            this.groupAddress.Controls.Add(this.checkAddr116);
            this.groupAddress.Controls.Add(this.checkAddr117);
            this.groupAddress.Controls.Add(this.checkAddr118);
            this.groupAddress.Controls.Add(this.checkAddr119);
            this.groupAddress.Controls.Add(this.checkAddr120);
            this.groupAddress.Controls.Add(this.checkAddr121);
            this.groupAddress.Controls.Add(this.checkAddr122);
            this.groupAddress.Controls.Add(this.checkAddr123);
            this.groupAddress.Controls.Add(this.checkAddr124);
            this.groupAddress.Controls.Add(this.checkAddr125);
            this.groupAddress.Controls.Add(this.checkAddr126);
            this.groupAddress.Location = new System.Drawing.Point(7, 7);
            this.groupAddress.Name = "groupAddress";
            this.groupAddress.Size = new System.Drawing.Size(510, 288);
            this.groupAddress.TabIndex = 0;
            this.groupAddress.TabStop = false;
            this.groupAddress.Text = "Quell-/ Zieladresse";
            // 
            // checkAddr0
            // 
            this.checkAddr0.AutoSize = true;
            this.checkAddr0.Location = new System.Drawing.Point(7, 20);
            this.checkAddr0.Name = "checkAddr0";
            this.checkAddr0.Size = new System.Drawing.Size(32, 17);
            this.checkAddr0.TabIndex = 0;
            this.checkAddr0.Text = "0";
            this.checkAddr0.UseVisualStyleBackColor = true;
            this.checkAddr0.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr1
            // 
            this.checkAddr1.AutoSize = true;
            this.checkAddr1.Location = new System.Drawing.Point(57, 20);
            this.checkAddr1.Name = "checkAddr1";
            this.checkAddr1.Size = new System.Drawing.Size(32, 17);
            this.checkAddr1.TabIndex = 1;
            this.checkAddr1.Text = "1";
            this.checkAddr1.UseVisualStyleBackColor = true;
            this.checkAddr1.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr2
            // 
            this.checkAddr2.AutoSize = true;
            this.checkAddr2.Location = new System.Drawing.Point(107, 20);
            this.checkAddr2.Name = "checkAddr2";
            this.checkAddr2.Size = new System.Drawing.Size(32, 17);
            this.checkAddr2.TabIndex = 2;
            this.checkAddr2.Text = "2";
            this.checkAddr2.UseVisualStyleBackColor = true;
            this.checkAddr2.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr3
            // 
            this.checkAddr3.AutoSize = true;
            this.checkAddr3.Location = new System.Drawing.Point(157, 20);
            this.checkAddr3.Name = "checkAddr3";
            this.checkAddr3.Size = new System.Drawing.Size(32, 17);
            this.checkAddr3.TabIndex = 3;
            this.checkAddr3.Text = "3";
            this.checkAddr3.UseVisualStyleBackColor = true;
            this.checkAddr3.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr4
            // 
            this.checkAddr4.AutoSize = true;
            this.checkAddr4.Location = new System.Drawing.Point(207, 20);
            this.checkAddr4.Name = "checkAddr4";
            this.checkAddr4.Size = new System.Drawing.Size(32, 17);
            this.checkAddr4.TabIndex = 4;
            this.checkAddr4.Text = "4";
            this.checkAddr4.UseVisualStyleBackColor = true;
            this.checkAddr4.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr5
            // 
            this.checkAddr5.AutoSize = true;
            this.checkAddr5.Location = new System.Drawing.Point(257, 20);
            this.checkAddr5.Name = "checkAddr5";
            this.checkAddr5.Size = new System.Drawing.Size(32, 17);
            this.checkAddr5.TabIndex = 5;
            this.checkAddr5.Text = "5";
            this.checkAddr5.UseVisualStyleBackColor = true;
            this.checkAddr5.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr6
            // 
            this.checkAddr6.AutoSize = true;
            this.checkAddr6.Location = new System.Drawing.Point(307, 20);
            this.checkAddr6.Name = "checkAddr6";
            this.checkAddr6.Size = new System.Drawing.Size(32, 17);
            this.checkAddr6.TabIndex = 6;
            this.checkAddr6.Text = "6";
            this.checkAddr6.UseVisualStyleBackColor = true;
            this.checkAddr6.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr7
            // 
            this.checkAddr7.AutoSize = true;
            this.checkAddr7.Location = new System.Drawing.Point(357, 20);
            this.checkAddr7.Name = "checkAddr7";
            this.checkAddr7.Size = new System.Drawing.Size(32, 17);
            this.checkAddr7.TabIndex = 7;
            this.checkAddr7.Text = "7";
            this.checkAddr7.UseVisualStyleBackColor = true;
            this.checkAddr7.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr8
            // 
            this.checkAddr8.AutoSize = true;
            this.checkAddr8.Location = new System.Drawing.Point(407, 20);
            this.checkAddr8.Name = "checkAddr8";
            this.checkAddr8.Size = new System.Drawing.Size(32, 17);
            this.checkAddr8.TabIndex = 8;
            this.checkAddr8.Text = "8";
            this.checkAddr8.UseVisualStyleBackColor = true;
            this.checkAddr8.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr9
            // 
            this.checkAddr9.AutoSize = true;
            this.checkAddr9.Location = new System.Drawing.Point(457, 20);
            this.checkAddr9.Name = "checkAddr9";
            this.checkAddr9.Size = new System.Drawing.Size(32, 17);
            this.checkAddr9.TabIndex = 9;
            this.checkAddr9.Text = "9";
            this.checkAddr9.UseVisualStyleBackColor = true;
            this.checkAddr9.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr10
            // 
            this.checkAddr10.AutoSize = true;
            this.checkAddr10.Location = new System.Drawing.Point(7, 40);
            this.checkAddr10.Name = "checkAddr10";
            this.checkAddr10.Size = new System.Drawing.Size(38, 17);
            this.checkAddr10.TabIndex = 10;
            this.checkAddr10.Text = "10";
            this.checkAddr10.UseVisualStyleBackColor = true;
            this.checkAddr10.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr11
            // 
            this.checkAddr11.AutoSize = true;
            this.checkAddr11.Location = new System.Drawing.Point(57, 40);
            this.checkAddr11.Name = "checkAddr11";
            this.checkAddr11.Size = new System.Drawing.Size(38, 17);
            this.checkAddr11.TabIndex = 11;
            this.checkAddr11.Text = "11";
            this.checkAddr11.UseVisualStyleBackColor = true;
            this.checkAddr11.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr12
            // 
            this.checkAddr12.AutoSize = true;
            this.checkAddr12.Location = new System.Drawing.Point(107, 40);
            this.checkAddr12.Name = "checkAddr12";
            this.checkAddr12.Size = new System.Drawing.Size(38, 17);
            this.checkAddr12.TabIndex = 12;
            this.checkAddr12.Text = "12";
            this.checkAddr12.UseVisualStyleBackColor = true;
            this.checkAddr12.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr13
            // 
            this.checkAddr13.AutoSize = true;
            this.checkAddr13.Location = new System.Drawing.Point(157, 40);
            this.checkAddr13.Name = "checkAddr13";
            this.checkAddr13.Size = new System.Drawing.Size(38, 17);
            this.checkAddr13.TabIndex = 13;
            this.checkAddr13.Text = "13";
            this.checkAddr13.UseVisualStyleBackColor = true;
            this.checkAddr13.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr14
            // 
            this.checkAddr14.AutoSize = true;
            this.checkAddr14.Location = new System.Drawing.Point(207, 40);
            this.checkAddr14.Name = "checkAddr14";
            this.checkAddr14.Size = new System.Drawing.Size(38, 17);
            this.checkAddr14.TabIndex = 14;
            this.checkAddr14.Text = "14";
            this.checkAddr14.UseVisualStyleBackColor = true;
            this.checkAddr14.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr15
            // 
            this.checkAddr15.AutoSize = true;
            this.checkAddr15.Location = new System.Drawing.Point(257, 40);
            this.checkAddr15.Name = "checkAddr15";
            this.checkAddr15.Size = new System.Drawing.Size(38, 17);
            this.checkAddr15.TabIndex = 15;
            this.checkAddr15.Text = "15";
            this.checkAddr15.UseVisualStyleBackColor = true;
            this.checkAddr15.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr16
            // 
            this.checkAddr16.AutoSize = true;
            this.checkAddr16.Location = new System.Drawing.Point(307, 40);
            this.checkAddr16.Name = "checkAddr16";
            this.checkAddr16.Size = new System.Drawing.Size(38, 17);
            this.checkAddr16.TabIndex = 16;
            this.checkAddr16.Text = "16";
            this.checkAddr16.UseVisualStyleBackColor = true;
            this.checkAddr16.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr17
            // 
            this.checkAddr17.AutoSize = true;
            this.checkAddr17.Location = new System.Drawing.Point(357, 40);
            this.checkAddr17.Name = "checkAddr17";
            this.checkAddr17.Size = new System.Drawing.Size(38, 17);
            this.checkAddr17.TabIndex = 17;
            this.checkAddr17.Text = "17";
            this.checkAddr17.UseVisualStyleBackColor = true;
            this.checkAddr17.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr18
            // 
            this.checkAddr18.AutoSize = true;
            this.checkAddr18.Location = new System.Drawing.Point(407, 40);
            this.checkAddr18.Name = "checkAddr18";
            this.checkAddr18.Size = new System.Drawing.Size(38, 17);
            this.checkAddr18.TabIndex = 18;
            this.checkAddr18.Text = "18";
            this.checkAddr18.UseVisualStyleBackColor = true;
            this.checkAddr18.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr19
            // 
            this.checkAddr19.AutoSize = true;
            this.checkAddr19.Location = new System.Drawing.Point(457, 40);
            this.checkAddr19.Name = "checkAddr19";
            this.checkAddr19.Size = new System.Drawing.Size(38, 17);
            this.checkAddr19.TabIndex = 19;
            this.checkAddr19.Text = "19";
            this.checkAddr19.UseVisualStyleBackColor = true;
            this.checkAddr19.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr20
            // 
            this.checkAddr20.AutoSize = true;
            this.checkAddr20.Location = new System.Drawing.Point(7, 60);
            this.checkAddr20.Name = "checkAddr20";
            this.checkAddr20.Size = new System.Drawing.Size(38, 17);
            this.checkAddr20.TabIndex = 20;
            this.checkAddr20.Text = "20";
            this.checkAddr20.UseVisualStyleBackColor = true;
            this.checkAddr20.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr21
            // 
            this.checkAddr21.AutoSize = true;
            this.checkAddr21.Location = new System.Drawing.Point(57, 60);
            this.checkAddr21.Name = "checkAddr21";
            this.checkAddr21.Size = new System.Drawing.Size(38, 17);
            this.checkAddr21.TabIndex = 21;
            this.checkAddr21.Text = "21";
            this.checkAddr21.UseVisualStyleBackColor = true;
            this.checkAddr21.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr22
            // 
            this.checkAddr22.AutoSize = true;
            this.checkAddr22.Location = new System.Drawing.Point(107, 60);
            this.checkAddr22.Name = "checkAddr22";
            this.checkAddr22.Size = new System.Drawing.Size(38, 17);
            this.checkAddr22.TabIndex = 22;
            this.checkAddr22.Text = "22";
            this.checkAddr22.UseVisualStyleBackColor = true;
            this.checkAddr22.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr23
            // 
            this.checkAddr23.AutoSize = true;
            this.checkAddr23.Location = new System.Drawing.Point(157, 60);
            this.checkAddr23.Name = "checkAddr23";
            this.checkAddr23.Size = new System.Drawing.Size(38, 17);
            this.checkAddr23.TabIndex = 23;
            this.checkAddr23.Text = "23";
            this.checkAddr23.UseVisualStyleBackColor = true;
            this.checkAddr23.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr24
            // 
            this.checkAddr24.AutoSize = true;
            this.checkAddr24.Location = new System.Drawing.Point(207, 60);
            this.checkAddr24.Name = "checkAddr24";
            this.checkAddr24.Size = new System.Drawing.Size(38, 17);
            this.checkAddr24.TabIndex = 24;
            this.checkAddr24.Text = "24";
            this.checkAddr24.UseVisualStyleBackColor = true;
            this.checkAddr24.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr25
            // 
            this.checkAddr25.AutoSize = true;
            this.checkAddr25.Location = new System.Drawing.Point(257, 60);
            this.checkAddr25.Name = "checkAddr25";
            this.checkAddr25.Size = new System.Drawing.Size(38, 17);
            this.checkAddr25.TabIndex = 25;
            this.checkAddr25.Text = "25";
            this.checkAddr25.UseVisualStyleBackColor = true;
            this.checkAddr25.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr26
            // 
            this.checkAddr26.AutoSize = true;
            this.checkAddr26.Location = new System.Drawing.Point(307, 60);
            this.checkAddr26.Name = "checkAddr26";
            this.checkAddr26.Size = new System.Drawing.Size(38, 17);
            this.checkAddr26.TabIndex = 26;
            this.checkAddr26.Text = "26";
            this.checkAddr26.UseVisualStyleBackColor = true;
            this.checkAddr26.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr27
            // 
            this.checkAddr27.AutoSize = true;
            this.checkAddr27.Location = new System.Drawing.Point(357, 60);
            this.checkAddr27.Name = "checkAddr27";
            this.checkAddr27.Size = new System.Drawing.Size(38, 17);
            this.checkAddr27.TabIndex = 27;
            this.checkAddr27.Text = "27";
            this.checkAddr27.UseVisualStyleBackColor = true;
            this.checkAddr27.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr28
            // 
            this.checkAddr28.AutoSize = true;
            this.checkAddr28.Location = new System.Drawing.Point(407, 60);
            this.checkAddr28.Name = "checkAddr28";
            this.checkAddr28.Size = new System.Drawing.Size(38, 17);
            this.checkAddr28.TabIndex = 28;
            this.checkAddr28.Text = "28";
            this.checkAddr28.UseVisualStyleBackColor = true;
            this.checkAddr28.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr29
            // 
            this.checkAddr29.AutoSize = true;
            this.checkAddr29.Location = new System.Drawing.Point(457, 60);
            this.checkAddr29.Name = "checkAddr29";
            this.checkAddr29.Size = new System.Drawing.Size(38, 17);
            this.checkAddr29.TabIndex = 29;
            this.checkAddr29.Text = "29";
            this.checkAddr29.UseVisualStyleBackColor = true;
            this.checkAddr29.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr30
            // 
            this.checkAddr30.AutoSize = true;
            this.checkAddr30.Location = new System.Drawing.Point(7, 80);
            this.checkAddr30.Name = "checkAddr30";
            this.checkAddr30.Size = new System.Drawing.Size(38, 17);
            this.checkAddr30.TabIndex = 30;
            this.checkAddr30.Text = "30";
            this.checkAddr30.UseVisualStyleBackColor = true;
            this.checkAddr30.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr31
            // 
            this.checkAddr31.AutoSize = true;
            this.checkAddr31.Location = new System.Drawing.Point(57, 80);
            this.checkAddr31.Name = "checkAddr31";
            this.checkAddr31.Size = new System.Drawing.Size(38, 17);
            this.checkAddr31.TabIndex = 31;
            this.checkAddr31.Text = "31";
            this.checkAddr31.UseVisualStyleBackColor = true;
            this.checkAddr31.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr32
            // 
            this.checkAddr32.AutoSize = true;
            this.checkAddr32.Location = new System.Drawing.Point(107, 80);
            this.checkAddr32.Name = "checkAddr32";
            this.checkAddr32.Size = new System.Drawing.Size(38, 17);
            this.checkAddr32.TabIndex = 32;
            this.checkAddr32.Text = "32";
            this.checkAddr32.UseVisualStyleBackColor = true;
            this.checkAddr32.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr33
            // 
            this.checkAddr33.AutoSize = true;
            this.checkAddr33.Location = new System.Drawing.Point(157, 80);
            this.checkAddr33.Name = "checkAddr33";
            this.checkAddr33.Size = new System.Drawing.Size(38, 17);
            this.checkAddr33.TabIndex = 33;
            this.checkAddr33.Text = "33";
            this.checkAddr33.UseVisualStyleBackColor = true;
            this.checkAddr33.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr34
            // 
            this.checkAddr34.AutoSize = true;
            this.checkAddr34.Location = new System.Drawing.Point(207, 80);
            this.checkAddr34.Name = "checkAddr34";
            this.checkAddr34.Size = new System.Drawing.Size(38, 17);
            this.checkAddr34.TabIndex = 34;
            this.checkAddr34.Text = "34";
            this.checkAddr34.UseVisualStyleBackColor = true;
            this.checkAddr34.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr35
            // 
            this.checkAddr35.AutoSize = true;
            this.checkAddr35.Location = new System.Drawing.Point(257, 80);
            this.checkAddr35.Name = "checkAddr35";
            this.checkAddr35.Size = new System.Drawing.Size(38, 17);
            this.checkAddr35.TabIndex = 35;
            this.checkAddr35.Text = "35";
            this.checkAddr35.UseVisualStyleBackColor = true;
            this.checkAddr35.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr36
            // 
            this.checkAddr36.AutoSize = true;
            this.checkAddr36.Location = new System.Drawing.Point(307, 80);
            this.checkAddr36.Name = "checkAddr36";
            this.checkAddr36.Size = new System.Drawing.Size(38, 17);
            this.checkAddr36.TabIndex = 36;
            this.checkAddr36.Text = "36";
            this.checkAddr36.UseVisualStyleBackColor = true;
            this.checkAddr36.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr37
            // 
            this.checkAddr37.AutoSize = true;
            this.checkAddr37.Location = new System.Drawing.Point(357, 80);
            this.checkAddr37.Name = "checkAddr37";
            this.checkAddr37.Size = new System.Drawing.Size(38, 17);
            this.checkAddr37.TabIndex = 37;
            this.checkAddr37.Text = "37";
            this.checkAddr37.UseVisualStyleBackColor = true;
            this.checkAddr37.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr38
            // 
            this.checkAddr38.AutoSize = true;
            this.checkAddr38.Location = new System.Drawing.Point(407, 80);
            this.checkAddr38.Name = "checkAddr38";
            this.checkAddr38.Size = new System.Drawing.Size(38, 17);
            this.checkAddr38.TabIndex = 38;
            this.checkAddr38.Text = "38";
            this.checkAddr38.UseVisualStyleBackColor = true;
            this.checkAddr38.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr39
            // 
            this.checkAddr39.AutoSize = true;
            this.checkAddr39.Location = new System.Drawing.Point(457, 80);
            this.checkAddr39.Name = "checkAddr39";
            this.checkAddr39.Size = new System.Drawing.Size(38, 17);
            this.checkAddr39.TabIndex = 39;
            this.checkAddr39.Text = "39";
            this.checkAddr39.UseVisualStyleBackColor = true;
            this.checkAddr39.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr40
            // 
            this.checkAddr40.AutoSize = true;
            this.checkAddr40.Location = new System.Drawing.Point(7, 100);
            this.checkAddr40.Name = "checkAddr40";
            this.checkAddr40.Size = new System.Drawing.Size(38, 17);
            this.checkAddr40.TabIndex = 40;
            this.checkAddr40.Text = "40";
            this.checkAddr40.UseVisualStyleBackColor = true;
            this.checkAddr40.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr41
            // 
            this.checkAddr41.AutoSize = true;
            this.checkAddr41.Location = new System.Drawing.Point(57, 100);
            this.checkAddr41.Name = "checkAddr41";
            this.checkAddr41.Size = new System.Drawing.Size(38, 17);
            this.checkAddr41.TabIndex = 41;
            this.checkAddr41.Text = "41";
            this.checkAddr41.UseVisualStyleBackColor = true;
            this.checkAddr41.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr42
            // 
            this.checkAddr42.AutoSize = true;
            this.checkAddr42.Location = new System.Drawing.Point(107, 100);
            this.checkAddr42.Name = "checkAddr42";
            this.checkAddr42.Size = new System.Drawing.Size(38, 17);
            this.checkAddr42.TabIndex = 42;
            this.checkAddr42.Text = "42";
            this.checkAddr42.UseVisualStyleBackColor = true;
            this.checkAddr42.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr43
            // 
            this.checkAddr43.AutoSize = true;
            this.checkAddr43.Location = new System.Drawing.Point(157, 100);
            this.checkAddr43.Name = "checkAddr43";
            this.checkAddr43.Size = new System.Drawing.Size(38, 17);
            this.checkAddr43.TabIndex = 43;
            this.checkAddr43.Text = "43";
            this.checkAddr43.UseVisualStyleBackColor = true;
            this.checkAddr43.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr44
            // 
            this.checkAddr44.AutoSize = true;
            this.checkAddr44.Location = new System.Drawing.Point(207, 100);
            this.checkAddr44.Name = "checkAddr44";
            this.checkAddr44.Size = new System.Drawing.Size(38, 17);
            this.checkAddr44.TabIndex = 44;
            this.checkAddr44.Text = "44";
            this.checkAddr44.UseVisualStyleBackColor = true;
            this.checkAddr44.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr45
            // 
            this.checkAddr45.AutoSize = true;
            this.checkAddr45.Location = new System.Drawing.Point(257, 100);
            this.checkAddr45.Name = "checkAddr45";
            this.checkAddr45.Size = new System.Drawing.Size(38, 17);
            this.checkAddr45.TabIndex = 45;
            this.checkAddr45.Text = "45";
            this.checkAddr45.UseVisualStyleBackColor = true;
            this.checkAddr45.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr46
            // 
            this.checkAddr46.AutoSize = true;
            this.checkAddr46.Location = new System.Drawing.Point(307, 100);
            this.checkAddr46.Name = "checkAddr46";
            this.checkAddr46.Size = new System.Drawing.Size(38, 17);
            this.checkAddr46.TabIndex = 46;
            this.checkAddr46.Text = "46";
            this.checkAddr46.UseVisualStyleBackColor = true;
            this.checkAddr46.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr47
            // 
            this.checkAddr47.AutoSize = true;
            this.checkAddr47.Location = new System.Drawing.Point(357, 100);
            this.checkAddr47.Name = "checkAddr47";
            this.checkAddr47.Size = new System.Drawing.Size(38, 17);
            this.checkAddr47.TabIndex = 47;
            this.checkAddr47.Text = "47";
            this.checkAddr47.UseVisualStyleBackColor = true;
            this.checkAddr47.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr48
            // 
            this.checkAddr48.AutoSize = true;
            this.checkAddr48.Location = new System.Drawing.Point(407, 100);
            this.checkAddr48.Name = "checkAddr48";
            this.checkAddr48.Size = new System.Drawing.Size(38, 17);
            this.checkAddr48.TabIndex = 48;
            this.checkAddr48.Text = "48";
            this.checkAddr48.UseVisualStyleBackColor = true;
            this.checkAddr48.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr49
            // 
            this.checkAddr49.AutoSize = true;
            this.checkAddr49.Location = new System.Drawing.Point(457, 100);
            this.checkAddr49.Name = "checkAddr49";
            this.checkAddr49.Size = new System.Drawing.Size(38, 17);
            this.checkAddr49.TabIndex = 49;
            this.checkAddr49.Text = "49";
            this.checkAddr49.UseVisualStyleBackColor = true;
            this.checkAddr49.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr50
            // 
            this.checkAddr50.AutoSize = true;
            this.checkAddr50.Location = new System.Drawing.Point(7, 120);
            this.checkAddr50.Name = "checkAddr50";
            this.checkAddr50.Size = new System.Drawing.Size(38, 17);
            this.checkAddr50.TabIndex = 50;
            this.checkAddr50.Text = "50";
            this.checkAddr50.UseVisualStyleBackColor = true;
            this.checkAddr50.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr51
            // 
            this.checkAddr51.AutoSize = true;
            this.checkAddr51.Location = new System.Drawing.Point(57, 120);
            this.checkAddr51.Name = "checkAddr51";
            this.checkAddr51.Size = new System.Drawing.Size(38, 17);
            this.checkAddr51.TabIndex = 51;
            this.checkAddr51.Text = "51";
            this.checkAddr51.UseVisualStyleBackColor = true;
            this.checkAddr51.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr52
            // 
            this.checkAddr52.AutoSize = true;
            this.checkAddr52.Location = new System.Drawing.Point(107, 120);
            this.checkAddr52.Name = "checkAddr52";
            this.checkAddr52.Size = new System.Drawing.Size(38, 17);
            this.checkAddr52.TabIndex = 52;
            this.checkAddr52.Text = "52";
            this.checkAddr52.UseVisualStyleBackColor = true;
            this.checkAddr52.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr53
            // 
            this.checkAddr53.AutoSize = true;
            this.checkAddr53.Location = new System.Drawing.Point(157, 120);
            this.checkAddr53.Name = "checkAddr53";
            this.checkAddr53.Size = new System.Drawing.Size(38, 17);
            this.checkAddr53.TabIndex = 53;
            this.checkAddr53.Text = "53";
            this.checkAddr53.UseVisualStyleBackColor = true;
            this.checkAddr53.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr54
            // 
            this.checkAddr54.AutoSize = true;
            this.checkAddr54.Location = new System.Drawing.Point(207, 120);
            this.checkAddr54.Name = "checkAddr54";
            this.checkAddr54.Size = new System.Drawing.Size(38, 17);
            this.checkAddr54.TabIndex = 54;
            this.checkAddr54.Text = "54";
            this.checkAddr54.UseVisualStyleBackColor = true;
            this.checkAddr54.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr55
            // 
            this.checkAddr55.AutoSize = true;
            this.checkAddr55.Location = new System.Drawing.Point(257, 120);
            this.checkAddr55.Name = "checkAddr55";
            this.checkAddr55.Size = new System.Drawing.Size(38, 17);
            this.checkAddr55.TabIndex = 55;
            this.checkAddr55.Text = "55";
            this.checkAddr55.UseVisualStyleBackColor = true;
            this.checkAddr55.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr56
            // 
            this.checkAddr56.AutoSize = true;
            this.checkAddr56.Location = new System.Drawing.Point(307, 120);
            this.checkAddr56.Name = "checkAddr56";
            this.checkAddr56.Size = new System.Drawing.Size(38, 17);
            this.checkAddr56.TabIndex = 56;
            this.checkAddr56.Text = "56";
            this.checkAddr56.UseVisualStyleBackColor = true;
            this.checkAddr56.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr57
            // 
            this.checkAddr57.AutoSize = true;
            this.checkAddr57.Location = new System.Drawing.Point(357, 120);
            this.checkAddr57.Name = "checkAddr57";
            this.checkAddr57.Size = new System.Drawing.Size(38, 17);
            this.checkAddr57.TabIndex = 57;
            this.checkAddr57.Text = "57";
            this.checkAddr57.UseVisualStyleBackColor = true;
            this.checkAddr57.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr58
            // 
            this.checkAddr58.AutoSize = true;
            this.checkAddr58.Location = new System.Drawing.Point(407, 120);
            this.checkAddr58.Name = "checkAddr58";
            this.checkAddr58.Size = new System.Drawing.Size(38, 17);
            this.checkAddr58.TabIndex = 58;
            this.checkAddr58.Text = "58";
            this.checkAddr58.UseVisualStyleBackColor = true;
            this.checkAddr58.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr59
            // 
            this.checkAddr59.AutoSize = true;
            this.checkAddr59.Location = new System.Drawing.Point(457, 120);
            this.checkAddr59.Name = "checkAddr59";
            this.checkAddr59.Size = new System.Drawing.Size(38, 17);
            this.checkAddr59.TabIndex = 59;
            this.checkAddr59.Text = "59";
            this.checkAddr59.UseVisualStyleBackColor = true;
            this.checkAddr59.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr60
            // 
            this.checkAddr60.AutoSize = true;
            this.checkAddr60.Location = new System.Drawing.Point(7, 140);
            this.checkAddr60.Name = "checkAddr60";
            this.checkAddr60.Size = new System.Drawing.Size(38, 17);
            this.checkAddr60.TabIndex = 60;
            this.checkAddr60.Text = "60";
            this.checkAddr60.UseVisualStyleBackColor = true;
            this.checkAddr60.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr61
            // 
            this.checkAddr61.AutoSize = true;
            this.checkAddr61.Location = new System.Drawing.Point(57, 140);
            this.checkAddr61.Name = "checkAddr61";
            this.checkAddr61.Size = new System.Drawing.Size(38, 17);
            this.checkAddr61.TabIndex = 61;
            this.checkAddr61.Text = "61";
            this.checkAddr61.UseVisualStyleBackColor = true;
            this.checkAddr61.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr62
            // 
            this.checkAddr62.AutoSize = true;
            this.checkAddr62.Location = new System.Drawing.Point(107, 140);
            this.checkAddr62.Name = "checkAddr62";
            this.checkAddr62.Size = new System.Drawing.Size(38, 17);
            this.checkAddr62.TabIndex = 62;
            this.checkAddr62.Text = "62";
            this.checkAddr62.UseVisualStyleBackColor = true;
            this.checkAddr62.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr63
            // 
            this.checkAddr63.AutoSize = true;
            this.checkAddr63.Location = new System.Drawing.Point(157, 140);
            this.checkAddr63.Name = "checkAddr63";
            this.checkAddr63.Size = new System.Drawing.Size(38, 17);
            this.checkAddr63.TabIndex = 63;
            this.checkAddr63.Text = "63";
            this.checkAddr63.UseVisualStyleBackColor = true;
            this.checkAddr63.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr64
            // 
            this.checkAddr64.AutoSize = true;
            this.checkAddr64.Location = new System.Drawing.Point(207, 140);
            this.checkAddr64.Name = "checkAddr64";
            this.checkAddr64.Size = new System.Drawing.Size(38, 17);
            this.checkAddr64.TabIndex = 64;
            this.checkAddr64.Text = "64";
            this.checkAddr64.UseVisualStyleBackColor = true;
            this.checkAddr64.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr65
            // 
            this.checkAddr65.AutoSize = true;
            this.checkAddr65.Location = new System.Drawing.Point(257, 140);
            this.checkAddr65.Name = "checkAddr65";
            this.checkAddr65.Size = new System.Drawing.Size(38, 17);
            this.checkAddr65.TabIndex = 65;
            this.checkAddr65.Text = "65";
            this.checkAddr65.UseVisualStyleBackColor = true;
            this.checkAddr65.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr66
            // 
            this.checkAddr66.AutoSize = true;
            this.checkAddr66.Location = new System.Drawing.Point(307, 140);
            this.checkAddr66.Name = "checkAddr66";
            this.checkAddr66.Size = new System.Drawing.Size(38, 17);
            this.checkAddr66.TabIndex = 66;
            this.checkAddr66.Text = "66";
            this.checkAddr66.UseVisualStyleBackColor = true;
            this.checkAddr66.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr67
            // 
            this.checkAddr67.AutoSize = true;
            this.checkAddr67.Location = new System.Drawing.Point(357, 140);
            this.checkAddr67.Name = "checkAddr67";
            this.checkAddr67.Size = new System.Drawing.Size(38, 17);
            this.checkAddr67.TabIndex = 67;
            this.checkAddr67.Text = "67";
            this.checkAddr67.UseVisualStyleBackColor = true;
            this.checkAddr67.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr68
            // 
            this.checkAddr68.AutoSize = true;
            this.checkAddr68.Location = new System.Drawing.Point(407, 140);
            this.checkAddr68.Name = "checkAddr68";
            this.checkAddr68.Size = new System.Drawing.Size(38, 17);
            this.checkAddr68.TabIndex = 68;
            this.checkAddr68.Text = "68";
            this.checkAddr68.UseVisualStyleBackColor = true;
            this.checkAddr68.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr69
            // 
            this.checkAddr69.AutoSize = true;
            this.checkAddr69.Location = new System.Drawing.Point(457, 140);
            this.checkAddr69.Name = "checkAddr69";
            this.checkAddr69.Size = new System.Drawing.Size(38, 17);
            this.checkAddr69.TabIndex = 69;
            this.checkAddr69.Text = "69";
            this.checkAddr69.UseVisualStyleBackColor = true;
            this.checkAddr69.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr70
            // 
            this.checkAddr70.AutoSize = true;
            this.checkAddr70.Location = new System.Drawing.Point(7, 160);
            this.checkAddr70.Name = "checkAddr70";
            this.checkAddr70.Size = new System.Drawing.Size(38, 17);
            this.checkAddr70.TabIndex = 70;
            this.checkAddr70.Text = "70";
            this.checkAddr70.UseVisualStyleBackColor = true;
            this.checkAddr70.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr71
            // 
            this.checkAddr71.AutoSize = true;
            this.checkAddr71.Location = new System.Drawing.Point(57, 160);
            this.checkAddr71.Name = "checkAddr71";
            this.checkAddr71.Size = new System.Drawing.Size(38, 17);
            this.checkAddr71.TabIndex = 71;
            this.checkAddr71.Text = "71";
            this.checkAddr71.UseVisualStyleBackColor = true;
            this.checkAddr71.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr72
            // 
            this.checkAddr72.AutoSize = true;
            this.checkAddr72.Location = new System.Drawing.Point(107, 160);
            this.checkAddr72.Name = "checkAddr72";
            this.checkAddr72.Size = new System.Drawing.Size(38, 17);
            this.checkAddr72.TabIndex = 72;
            this.checkAddr72.Text = "72";
            this.checkAddr72.UseVisualStyleBackColor = true;
            this.checkAddr72.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr73
            // 
            this.checkAddr73.AutoSize = true;
            this.checkAddr73.Location = new System.Drawing.Point(157, 160);
            this.checkAddr73.Name = "checkAddr73";
            this.checkAddr73.Size = new System.Drawing.Size(38, 17);
            this.checkAddr73.TabIndex = 73;
            this.checkAddr73.Text = "73";
            this.checkAddr73.UseVisualStyleBackColor = true;
            this.checkAddr73.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr74
            // 
            this.checkAddr74.AutoSize = true;
            this.checkAddr74.Location = new System.Drawing.Point(207, 160);
            this.checkAddr74.Name = "checkAddr74";
            this.checkAddr74.Size = new System.Drawing.Size(38, 17);
            this.checkAddr74.TabIndex = 74;
            this.checkAddr74.Text = "74";
            this.checkAddr74.UseVisualStyleBackColor = true;
            this.checkAddr74.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr75
            // 
            this.checkAddr75.AutoSize = true;
            this.checkAddr75.Location = new System.Drawing.Point(257, 160);
            this.checkAddr75.Name = "checkAddr75";
            this.checkAddr75.Size = new System.Drawing.Size(38, 17);
            this.checkAddr75.TabIndex = 75;
            this.checkAddr75.Text = "75";
            this.checkAddr75.UseVisualStyleBackColor = true;
            this.checkAddr75.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr76
            // 
            this.checkAddr76.AutoSize = true;
            this.checkAddr76.Location = new System.Drawing.Point(307, 160);
            this.checkAddr76.Name = "checkAddr76";
            this.checkAddr76.Size = new System.Drawing.Size(38, 17);
            this.checkAddr76.TabIndex = 76;
            this.checkAddr76.Text = "76";
            this.checkAddr76.UseVisualStyleBackColor = true;
            this.checkAddr76.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr77
            // 
            this.checkAddr77.AutoSize = true;
            this.checkAddr77.Location = new System.Drawing.Point(357, 160);
            this.checkAddr77.Name = "checkAddr77";
            this.checkAddr77.Size = new System.Drawing.Size(38, 17);
            this.checkAddr77.TabIndex = 77;
            this.checkAddr77.Text = "77";
            this.checkAddr77.UseVisualStyleBackColor = true;
            this.checkAddr77.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr78
            // 
            this.checkAddr78.AutoSize = true;
            this.checkAddr78.Location = new System.Drawing.Point(407, 160);
            this.checkAddr78.Name = "checkAddr78";
            this.checkAddr78.Size = new System.Drawing.Size(38, 17);
            this.checkAddr78.TabIndex = 78;
            this.checkAddr78.Text = "78";
            this.checkAddr78.UseVisualStyleBackColor = true;
            this.checkAddr78.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr79
            // 
            this.checkAddr79.AutoSize = true;
            this.checkAddr79.Location = new System.Drawing.Point(457, 160);
            this.checkAddr79.Name = "checkAddr79";
            this.checkAddr79.Size = new System.Drawing.Size(38, 17);
            this.checkAddr79.TabIndex = 79;
            this.checkAddr79.Text = "79";
            this.checkAddr79.UseVisualStyleBackColor = true;
            this.checkAddr79.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr80
            // 
            this.checkAddr80.AutoSize = true;
            this.checkAddr80.Location = new System.Drawing.Point(7, 180);
            this.checkAddr80.Name = "checkAddr80";
            this.checkAddr80.Size = new System.Drawing.Size(38, 17);
            this.checkAddr80.TabIndex = 80;
            this.checkAddr80.Text = "80";
            this.checkAddr80.UseVisualStyleBackColor = true;
            this.checkAddr80.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr81
            // 
            this.checkAddr81.AutoSize = true;
            this.checkAddr81.Location = new System.Drawing.Point(57, 180);
            this.checkAddr81.Name = "checkAddr81";
            this.checkAddr81.Size = new System.Drawing.Size(38, 17);
            this.checkAddr81.TabIndex = 81;
            this.checkAddr81.Text = "81";
            this.checkAddr81.UseVisualStyleBackColor = true;
            this.checkAddr81.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr82
            // 
            this.checkAddr82.AutoSize = true;
            this.checkAddr82.Location = new System.Drawing.Point(107, 180);
            this.checkAddr82.Name = "checkAddr82";
            this.checkAddr82.Size = new System.Drawing.Size(38, 17);
            this.checkAddr82.TabIndex = 82;
            this.checkAddr82.Text = "82";
            this.checkAddr82.UseVisualStyleBackColor = true;
            this.checkAddr82.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr83
            // 
            this.checkAddr83.AutoSize = true;
            this.checkAddr83.Location = new System.Drawing.Point(157, 180);
            this.checkAddr83.Name = "checkAddr83";
            this.checkAddr83.Size = new System.Drawing.Size(38, 17);
            this.checkAddr83.TabIndex = 83;
            this.checkAddr83.Text = "83";
            this.checkAddr83.UseVisualStyleBackColor = true;
            this.checkAddr83.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr84
            // 
            this.checkAddr84.AutoSize = true;
            this.checkAddr84.Location = new System.Drawing.Point(207, 180);
            this.checkAddr84.Name = "checkAddr84";
            this.checkAddr84.Size = new System.Drawing.Size(38, 17);
            this.checkAddr84.TabIndex = 84;
            this.checkAddr84.Text = "84";
            this.checkAddr84.UseVisualStyleBackColor = true;
            this.checkAddr84.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr85
            // 
            this.checkAddr85.AutoSize = true;
            this.checkAddr85.Location = new System.Drawing.Point(257, 180);
            this.checkAddr85.Name = "checkAddr85";
            this.checkAddr85.Size = new System.Drawing.Size(38, 17);
            this.checkAddr85.TabIndex = 85;
            this.checkAddr85.Text = "85";
            this.checkAddr85.UseVisualStyleBackColor = true;
            this.checkAddr85.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr86
            // 
            this.checkAddr86.AutoSize = true;
            this.checkAddr86.Location = new System.Drawing.Point(307, 180);
            this.checkAddr86.Name = "checkAddr86";
            this.checkAddr86.Size = new System.Drawing.Size(38, 17);
            this.checkAddr86.TabIndex = 86;
            this.checkAddr86.Text = "86";
            this.checkAddr86.UseVisualStyleBackColor = true;
            this.checkAddr86.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr87
            // 
            this.checkAddr87.AutoSize = true;
            this.checkAddr87.Location = new System.Drawing.Point(357, 180);
            this.checkAddr87.Name = "checkAddr87";
            this.checkAddr87.Size = new System.Drawing.Size(38, 17);
            this.checkAddr87.TabIndex = 87;
            this.checkAddr87.Text = "87";
            this.checkAddr87.UseVisualStyleBackColor = true;
            this.checkAddr87.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr88
            // 
            this.checkAddr88.AutoSize = true;
            this.checkAddr88.Location = new System.Drawing.Point(407, 180);
            this.checkAddr88.Name = "checkAddr88";
            this.checkAddr88.Size = new System.Drawing.Size(38, 17);
            this.checkAddr88.TabIndex = 88;
            this.checkAddr88.Text = "88";
            this.checkAddr88.UseVisualStyleBackColor = true;
            this.checkAddr88.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr89
            // 
            this.checkAddr89.AutoSize = true;
            this.checkAddr89.Location = new System.Drawing.Point(457, 180);
            this.checkAddr89.Name = "checkAddr89";
            this.checkAddr89.Size = new System.Drawing.Size(38, 17);
            this.checkAddr89.TabIndex = 89;
            this.checkAddr89.Text = "89";
            this.checkAddr89.UseVisualStyleBackColor = true;
            this.checkAddr89.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr90
            // 
            this.checkAddr90.AutoSize = true;
            this.checkAddr90.Location = new System.Drawing.Point(7, 200);
            this.checkAddr90.Name = "checkAddr90";
            this.checkAddr90.Size = new System.Drawing.Size(38, 17);
            this.checkAddr90.TabIndex = 90;
            this.checkAddr90.Text = "90";
            this.checkAddr90.UseVisualStyleBackColor = true;
            this.checkAddr90.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr91
            // 
            this.checkAddr91.AutoSize = true;
            this.checkAddr91.Location = new System.Drawing.Point(57, 200);
            this.checkAddr91.Name = "checkAddr91";
            this.checkAddr91.Size = new System.Drawing.Size(38, 17);
            this.checkAddr91.TabIndex = 91;
            this.checkAddr91.Text = "91";
            this.checkAddr91.UseVisualStyleBackColor = true;
            this.checkAddr91.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr92
            // 
            this.checkAddr92.AutoSize = true;
            this.checkAddr92.Location = new System.Drawing.Point(107, 200);
            this.checkAddr92.Name = "checkAddr92";
            this.checkAddr92.Size = new System.Drawing.Size(38, 17);
            this.checkAddr92.TabIndex = 92;
            this.checkAddr92.Text = "92";
            this.checkAddr92.UseVisualStyleBackColor = true;
            this.checkAddr92.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr93
            // 
            this.checkAddr93.AutoSize = true;
            this.checkAddr93.Location = new System.Drawing.Point(157, 200);
            this.checkAddr93.Name = "checkAddr93";
            this.checkAddr93.Size = new System.Drawing.Size(38, 17);
            this.checkAddr93.TabIndex = 93;
            this.checkAddr93.Text = "93";
            this.checkAddr93.UseVisualStyleBackColor = true;
            this.checkAddr93.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr94
            // 
            this.checkAddr94.AutoSize = true;
            this.checkAddr94.Location = new System.Drawing.Point(207, 200);
            this.checkAddr94.Name = "checkAddr94";
            this.checkAddr94.Size = new System.Drawing.Size(38, 17);
            this.checkAddr94.TabIndex = 94;
            this.checkAddr94.Text = "94";
            this.checkAddr94.UseVisualStyleBackColor = true;
            this.checkAddr94.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr95
            // 
            this.checkAddr95.AutoSize = true;
            this.checkAddr95.Location = new System.Drawing.Point(257, 200);
            this.checkAddr95.Name = "checkAddr95";
            this.checkAddr95.Size = new System.Drawing.Size(38, 17);
            this.checkAddr95.TabIndex = 95;
            this.checkAddr95.Text = "95";
            this.checkAddr95.UseVisualStyleBackColor = true;
            this.checkAddr95.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr96
            // 
            this.checkAddr96.AutoSize = true;
            this.checkAddr96.Location = new System.Drawing.Point(307, 200);
            this.checkAddr96.Name = "checkAddr96";
            this.checkAddr96.Size = new System.Drawing.Size(38, 17);
            this.checkAddr96.TabIndex = 96;
            this.checkAddr96.Text = "96";
            this.checkAddr96.UseVisualStyleBackColor = true;
            this.checkAddr96.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr97
            // 
            this.checkAddr97.AutoSize = true;
            this.checkAddr97.Location = new System.Drawing.Point(357, 200);
            this.checkAddr97.Name = "checkAddr97";
            this.checkAddr97.Size = new System.Drawing.Size(38, 17);
            this.checkAddr97.TabIndex = 97;
            this.checkAddr97.Text = "97";
            this.checkAddr97.UseVisualStyleBackColor = true;
            this.checkAddr97.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr98
            // 
            this.checkAddr98.AutoSize = true;
            this.checkAddr98.Location = new System.Drawing.Point(407, 200);
            this.checkAddr98.Name = "checkAddr98";
            this.checkAddr98.Size = new System.Drawing.Size(38, 17);
            this.checkAddr98.TabIndex = 98;
            this.checkAddr98.Text = "98";
            this.checkAddr98.UseVisualStyleBackColor = true;
            this.checkAddr98.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr99
            // 
            this.checkAddr99.AutoSize = true;
            this.checkAddr99.Location = new System.Drawing.Point(457, 200);
            this.checkAddr99.Name = "checkAddr99";
            this.checkAddr99.Size = new System.Drawing.Size(38, 17);
            this.checkAddr99.TabIndex = 99;
            this.checkAddr99.Text = "99";
            this.checkAddr99.UseVisualStyleBackColor = true;
            this.checkAddr99.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr100
            // 
            this.checkAddr100.AutoSize = true;
            this.checkAddr100.Location = new System.Drawing.Point(7, 220);
            this.checkAddr100.Name = "checkAddr100";
            this.checkAddr100.Size = new System.Drawing.Size(44, 17);
            this.checkAddr100.TabIndex = 100;
            this.checkAddr100.Text = "100";
            this.checkAddr100.UseVisualStyleBackColor = true;
            this.checkAddr100.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr101
            // 
            this.checkAddr101.AutoSize = true;
            this.checkAddr101.Location = new System.Drawing.Point(57, 220);
            this.checkAddr101.Name = "checkAddr101";
            this.checkAddr101.Size = new System.Drawing.Size(44, 17);
            this.checkAddr101.TabIndex = 101;
            this.checkAddr101.Text = "101";
            this.checkAddr101.UseVisualStyleBackColor = true;
            this.checkAddr101.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr102
            // 
            this.checkAddr102.AutoSize = true;
            this.checkAddr102.Location = new System.Drawing.Point(107, 220);
            this.checkAddr102.Name = "checkAddr102";
            this.checkAddr102.Size = new System.Drawing.Size(44, 17);
            this.checkAddr102.TabIndex = 102;
            this.checkAddr102.Text = "102";
            this.checkAddr102.UseVisualStyleBackColor = true;
            this.checkAddr102.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr103
            // 
            this.checkAddr103.AutoSize = true;
            this.checkAddr103.Location = new System.Drawing.Point(157, 220);
            this.checkAddr103.Name = "checkAddr103";
            this.checkAddr103.Size = new System.Drawing.Size(44, 17);
            this.checkAddr103.TabIndex = 103;
            this.checkAddr103.Text = "103";
            this.checkAddr103.UseVisualStyleBackColor = true;
            this.checkAddr103.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr104
            // 
            this.checkAddr104.AutoSize = true;
            this.checkAddr104.Location = new System.Drawing.Point(207, 220);
            this.checkAddr104.Name = "checkAddr104";
            this.checkAddr104.Size = new System.Drawing.Size(44, 17);
            this.checkAddr104.TabIndex = 104;
            this.checkAddr104.Text = "104";
            this.checkAddr104.UseVisualStyleBackColor = true;
            this.checkAddr104.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr105
            // 
            this.checkAddr105.AutoSize = true;
            this.checkAddr105.Location = new System.Drawing.Point(257, 220);
            this.checkAddr105.Name = "checkAddr105";
            this.checkAddr105.Size = new System.Drawing.Size(44, 17);
            this.checkAddr105.TabIndex = 105;
            this.checkAddr105.Text = "105";
            this.checkAddr105.UseVisualStyleBackColor = true;
            this.checkAddr105.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr106
            // 
            this.checkAddr106.AutoSize = true;
            this.checkAddr106.Location = new System.Drawing.Point(307, 220);
            this.checkAddr106.Name = "checkAddr106";
            this.checkAddr106.Size = new System.Drawing.Size(44, 17);
            this.checkAddr106.TabIndex = 106;
            this.checkAddr106.Text = "106";
            this.checkAddr106.UseVisualStyleBackColor = true;
            this.checkAddr106.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr107
            // 
            this.checkAddr107.AutoSize = true;
            this.checkAddr107.Location = new System.Drawing.Point(357, 220);
            this.checkAddr107.Name = "checkAddr107";
            this.checkAddr107.Size = new System.Drawing.Size(44, 17);
            this.checkAddr107.TabIndex = 107;
            this.checkAddr107.Text = "107";
            this.checkAddr107.UseVisualStyleBackColor = true;
            this.checkAddr107.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr108
            // 
            this.checkAddr108.AutoSize = true;
            this.checkAddr108.Location = new System.Drawing.Point(407, 220);
            this.checkAddr108.Name = "checkAddr108";
            this.checkAddr108.Size = new System.Drawing.Size(44, 17);
            this.checkAddr108.TabIndex = 108;
            this.checkAddr108.Text = "108";
            this.checkAddr108.UseVisualStyleBackColor = true;
            this.checkAddr108.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr109
            // 
            this.checkAddr109.AutoSize = true;
            this.checkAddr109.Location = new System.Drawing.Point(457, 220);
            this.checkAddr109.Name = "checkAddr109";
            this.checkAddr109.Size = new System.Drawing.Size(44, 17);
            this.checkAddr109.TabIndex = 109;
            this.checkAddr109.Text = "109";
            this.checkAddr109.UseVisualStyleBackColor = true;
            this.checkAddr109.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr110
            // 
            this.checkAddr110.AutoSize = true;
            this.checkAddr110.Location = new System.Drawing.Point(7, 240);
            this.checkAddr110.Name = "checkAddr110";
            this.checkAddr110.Size = new System.Drawing.Size(44, 17);
            this.checkAddr110.TabIndex = 110;
            this.checkAddr110.Text = "110";
            this.checkAddr110.UseVisualStyleBackColor = true;
            this.checkAddr110.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr111
            // 
            this.checkAddr111.AutoSize = true;
            this.checkAddr111.Location = new System.Drawing.Point(57, 240);
            this.checkAddr111.Name = "checkAddr111";
            this.checkAddr111.Size = new System.Drawing.Size(44, 17);
            this.checkAddr111.TabIndex = 111;
            this.checkAddr111.Text = "111";
            this.checkAddr111.UseVisualStyleBackColor = true;
            this.checkAddr111.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr112
            // 
            this.checkAddr112.AutoSize = true;
            this.checkAddr112.Location = new System.Drawing.Point(107, 240);
            this.checkAddr112.Name = "checkAddr112";
            this.checkAddr112.Size = new System.Drawing.Size(44, 17);
            this.checkAddr112.TabIndex = 112;
            this.checkAddr112.Text = "112";
            this.checkAddr112.UseVisualStyleBackColor = true;
            this.checkAddr112.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr113
            // 
            this.checkAddr113.AutoSize = true;
            this.checkAddr113.Location = new System.Drawing.Point(157, 240);
            this.checkAddr113.Name = "checkAddr113";
            this.checkAddr113.Size = new System.Drawing.Size(44, 17);
            this.checkAddr113.TabIndex = 113;
            this.checkAddr113.Text = "113";
            this.checkAddr113.UseVisualStyleBackColor = true;
            this.checkAddr113.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr114
            // 
            this.checkAddr114.AutoSize = true;
            this.checkAddr114.Location = new System.Drawing.Point(207, 240);
            this.checkAddr114.Name = "checkAddr114";
            this.checkAddr114.Size = new System.Drawing.Size(44, 17);
            this.checkAddr114.TabIndex = 114;
            this.checkAddr114.Text = "114";
            this.checkAddr114.UseVisualStyleBackColor = true;
            this.checkAddr114.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr115
            // 
            this.checkAddr115.AutoSize = true;
            this.checkAddr115.Location = new System.Drawing.Point(257, 240);
            this.checkAddr115.Name = "checkAddr115";
            this.checkAddr115.Size = new System.Drawing.Size(44, 17);
            this.checkAddr115.TabIndex = 115;
            this.checkAddr115.Text = "115";
            this.checkAddr115.UseVisualStyleBackColor = true;
            this.checkAddr115.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr116
            // 
            this.checkAddr116.AutoSize = true;
            this.checkAddr116.Location = new System.Drawing.Point(307, 240);
            this.checkAddr116.Name = "checkAddr116";
            this.checkAddr116.Size = new System.Drawing.Size(44, 17);
            this.checkAddr116.TabIndex = 116;
            this.checkAddr116.Text = "116";
            this.checkAddr116.UseVisualStyleBackColor = true;
            this.checkAddr116.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr117
            // 
            this.checkAddr117.AutoSize = true;
            this.checkAddr117.Location = new System.Drawing.Point(357, 240);
            this.checkAddr117.Name = "checkAddr117";
            this.checkAddr117.Size = new System.Drawing.Size(44, 17);
            this.checkAddr117.TabIndex = 117;
            this.checkAddr117.Text = "117";
            this.checkAddr117.UseVisualStyleBackColor = true;
            this.checkAddr117.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr118
            // 
            this.checkAddr118.AutoSize = true;
            this.checkAddr118.Location = new System.Drawing.Point(407, 240);
            this.checkAddr118.Name = "checkAddr118";
            this.checkAddr118.Size = new System.Drawing.Size(44, 17);
            this.checkAddr118.TabIndex = 118;
            this.checkAddr118.Text = "118";
            this.checkAddr118.UseVisualStyleBackColor = true;
            this.checkAddr118.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr119
            // 
            this.checkAddr119.AutoSize = true;
            this.checkAddr119.Location = new System.Drawing.Point(457, 240);
            this.checkAddr119.Name = "checkAddr119";
            this.checkAddr119.Size = new System.Drawing.Size(44, 17);
            this.checkAddr119.TabIndex = 119;
            this.checkAddr119.Text = "119";
            this.checkAddr119.UseVisualStyleBackColor = true;
            this.checkAddr119.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr120
            // 
            this.checkAddr120.AutoSize = true;
            this.checkAddr120.Location = new System.Drawing.Point(7, 260);
            this.checkAddr120.Name = "checkAddr120";
            this.checkAddr120.Size = new System.Drawing.Size(44, 17);
            this.checkAddr120.TabIndex = 120;
            this.checkAddr120.Text = "120";
            this.checkAddr120.UseVisualStyleBackColor = true;
            this.checkAddr120.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr121
            // 
            this.checkAddr121.AutoSize = true;
            this.checkAddr121.Location = new System.Drawing.Point(57, 260);
            this.checkAddr121.Name = "checkAddr121";
            this.checkAddr121.Size = new System.Drawing.Size(44, 17);
            this.checkAddr121.TabIndex = 121;
            this.checkAddr121.Text = "121";
            this.checkAddr121.UseVisualStyleBackColor = true;
            this.checkAddr121.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr122
            // 
            this.checkAddr122.AutoSize = true;
            this.checkAddr122.Location = new System.Drawing.Point(107, 260);
            this.checkAddr122.Name = "checkAddr122";
            this.checkAddr122.Size = new System.Drawing.Size(44, 17);
            this.checkAddr122.TabIndex = 122;
            this.checkAddr122.Text = "122";
            this.checkAddr122.UseVisualStyleBackColor = true;
            this.checkAddr122.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr123
            // 
            this.checkAddr123.AutoSize = true;
            this.checkAddr123.Location = new System.Drawing.Point(157, 260);
            this.checkAddr123.Name = "checkAddr123";
            this.checkAddr123.Size = new System.Drawing.Size(44, 17);
            this.checkAddr123.TabIndex = 123;
            this.checkAddr123.Text = "123";
            this.checkAddr123.UseVisualStyleBackColor = true;
            this.checkAddr123.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr124
            // 
            this.checkAddr124.AutoSize = true;
            this.checkAddr124.Location = new System.Drawing.Point(207, 260);
            this.checkAddr124.Name = "checkAddr124";
            this.checkAddr124.Size = new System.Drawing.Size(44, 17);
            this.checkAddr124.TabIndex = 124;
            this.checkAddr124.Text = "124";
            this.checkAddr124.UseVisualStyleBackColor = true;
            this.checkAddr124.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr125
            // 
            this.checkAddr125.AutoSize = true;
            this.checkAddr125.Location = new System.Drawing.Point(257, 260);
            this.checkAddr125.Name = "checkAddr125";
            this.checkAddr125.Size = new System.Drawing.Size(44, 17);
            this.checkAddr125.TabIndex = 125;
            this.checkAddr125.Text = "125";
            this.checkAddr125.UseVisualStyleBackColor = true;
            this.checkAddr125.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr126
            // 
            this.checkAddr126.AutoSize = true;
            this.checkAddr126.Location = new System.Drawing.Point(307, 260);
            this.checkAddr126.Name = "checkAddr126";
            this.checkAddr126.Size = new System.Drawing.Size(44, 17);
            this.checkAddr126.TabIndex = 126;
            this.checkAddr126.Text = "126";
            this.checkAddr126.UseVisualStyleBackColor = true;
            this.checkAddr126.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // tabLayer2
            // 
            this.tabLayer2.Controls.Add(this.groupFunctionsCode);
            this.tabLayer2.Controls.Add(this.groupDSAP);
            this.tabLayer2.Controls.Add(this.groupSSAP);
            this.tabLayer2.Controls.Add(this.groupSD2);
            this.tabLayer2.Controls.Add(this.checkFC_TOKEN);
            this.tabLayer2.Controls.Add(this.groupStartDelimiter);
            this.tabLayer2.Controls.Add(this.checkFC_SDA_HIGH);
            this.tabLayer2.Controls.Add(this.checkFC_SDA_LOW);
            this.tabLayer2.Controls.Add(this.checkFC_SC);
            this.tabLayer2.Location = new System.Drawing.Point(4, 22);
            this.tabLayer2.Name = "tabLayer2";
            this.tabLayer2.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayer2.Size = new System.Drawing.Size(573, 344);
            this.tabLayer2.TabIndex = 1;
            this.tabLayer2.Text = "Schicht 2 (FDL)";
            this.tabLayer2.UseVisualStyleBackColor = true;
            // 
            // groupFunctionsCode
            // 
            this.groupFunctionsCode.Controls.Add(this.checkFC_ACK_NEG_RS);
            this.groupFunctionsCode.Controls.Add(this.checkFC_ACK_NEG);
            this.groupFunctionsCode.Controls.Add(this.checkFC_LSAP_STATUS);
            this.groupFunctionsCode.Controls.Add(this.checkFC_FDL_STATUS);
            this.groupFunctionsCode.Controls.Add(this.checkFC_ACK_NEG_RR);
            this.groupFunctionsCode.Controls.Add(this.checkFC_ACK_POS);
            this.groupFunctionsCode.Controls.Add(this.checkFC_SRD_HIGH);
            this.groupFunctionsCode.Controls.Add(this.checkFC_SRD_LOW);
            this.groupFunctionsCode.Controls.Add(this.checkFC_SDN_HIGH);
            this.groupFunctionsCode.Controls.Add(this.checkFC_SDN_LOW);
            this.groupFunctionsCode.Location = new System.Drawing.Point(7, 157);
            this.groupFunctionsCode.Name = "groupFunctionsCode";
            this.groupFunctionsCode.Size = new System.Drawing.Size(272, 139);
            this.groupFunctionsCode.TabIndex = 10;
            this.groupFunctionsCode.TabStop = false;
            this.groupFunctionsCode.Text = "Funktionscode";
            // 
            // checkFC_ACK_NEG_RS
            // 
            this.checkFC_ACK_NEG_RS.AutoSize = true;
            this.checkFC_ACK_NEG_RS.Location = new System.Drawing.Point(126, 111);
            this.checkFC_ACK_NEG_RS.Name = "checkFC_ACK_NEG_RS";
            this.checkFC_ACK_NEG_RS.Size = new System.Drawing.Size(89, 17);
            this.checkFC_ACK_NEG_RS.TabIndex = 9;
            this.checkFC_ACK_NEG_RS.Text = "ACK.neg(RS)";
            this.checkFC_ACK_NEG_RS.UseVisualStyleBackColor = true;
            // 
            // checkFC_ACK_NEG
            // 
            this.checkFC_ACK_NEG.AutoSize = true;
            this.checkFC_ACK_NEG.Location = new System.Drawing.Point(126, 88);
            this.checkFC_ACK_NEG.Name = "checkFC_ACK_NEG";
            this.checkFC_ACK_NEG.Size = new System.Drawing.Size(68, 17);
            this.checkFC_ACK_NEG.TabIndex = 9;
            this.checkFC_ACK_NEG.Text = "ACK.neg";
            this.checkFC_ACK_NEG.UseVisualStyleBackColor = true;
            // 
            // checkFC_LSAP_STATUS
            // 
            this.checkFC_LSAP_STATUS.AutoSize = true;
            this.checkFC_LSAP_STATUS.Location = new System.Drawing.Point(126, 65);
            this.checkFC_LSAP_STATUS.Name = "checkFC_LSAP_STATUS";
            this.checkFC_LSAP_STATUS.Size = new System.Drawing.Size(99, 17);
            this.checkFC_LSAP_STATUS.TabIndex = 9;
            this.checkFC_LSAP_STATUS.Text = "LSAP STATUS";
            this.checkFC_LSAP_STATUS.UseVisualStyleBackColor = true;
            // 
            // checkFC_FDL_STATUS
            // 
            this.checkFC_FDL_STATUS.AutoSize = true;
            this.checkFC_FDL_STATUS.Location = new System.Drawing.Point(126, 42);
            this.checkFC_FDL_STATUS.Name = "checkFC_FDL_STATUS";
            this.checkFC_FDL_STATUS.Size = new System.Drawing.Size(92, 17);
            this.checkFC_FDL_STATUS.TabIndex = 9;
            this.checkFC_FDL_STATUS.Text = "FDL STATUS";
            this.checkFC_FDL_STATUS.UseVisualStyleBackColor = true;
            // 
            // checkFC_TOKEN
            // 
            this.checkFC_TOKEN.AutoSize = true;
            this.checkFC_TOKEN.Location = new System.Drawing.Point(425, 302);
            this.checkFC_TOKEN.Name = "checkFC_TOKEN";
            this.checkFC_TOKEN.Size = new System.Drawing.Size(63, 17);
            this.checkFC_TOKEN.TabIndex = 8;
            this.checkFC_TOKEN.Text = "TOKEN";
            this.checkFC_TOKEN.UseVisualStyleBackColor = true;
            this.checkFC_TOKEN.Visible = false;
            // 
            // checkFC_SDA_HIGH
            // 
            this.checkFC_SDA_HIGH.AutoSize = true;
            this.checkFC_SDA_HIGH.Location = new System.Drawing.Point(425, 279);
            this.checkFC_SDA_HIGH.Name = "checkFC_SDA_HIGH";
            this.checkFC_SDA_HIGH.Size = new System.Drawing.Size(81, 17);
            this.checkFC_SDA_HIGH.TabIndex = 7;
            this.checkFC_SDA_HIGH.Text = "SDA_HIGH";
            this.checkFC_SDA_HIGH.UseVisualStyleBackColor = true;
            this.checkFC_SDA_HIGH.Visible = false;
            // 
            // checkFC_SDA_LOW
            // 
            this.checkFC_SDA_LOW.AutoSize = true;
            this.checkFC_SDA_LOW.Location = new System.Drawing.Point(425, 256);
            this.checkFC_SDA_LOW.Name = "checkFC_SDA_LOW";
            this.checkFC_SDA_LOW.Size = new System.Drawing.Size(79, 17);
            this.checkFC_SDA_LOW.TabIndex = 6;
            this.checkFC_SDA_LOW.Text = "SDA_LOW";
            this.checkFC_SDA_LOW.UseVisualStyleBackColor = true;
            this.checkFC_SDA_LOW.Visible = false;
            // 
            // checkFC_ACK_NEG_RR
            // 
            this.checkFC_ACK_NEG_RR.AutoSize = true;
            this.checkFC_ACK_NEG_RR.Location = new System.Drawing.Point(126, 19);
            this.checkFC_ACK_NEG_RR.Name = "checkFC_ACK_NEG_RR";
            this.checkFC_ACK_NEG_RR.Size = new System.Drawing.Size(90, 17);
            this.checkFC_ACK_NEG_RR.TabIndex = 4;
            this.checkFC_ACK_NEG_RR.Text = "ACK.neg(RR)";
            this.checkFC_ACK_NEG_RR.UseVisualStyleBackColor = true;
            // 
            // checkFC_ACK_POS
            // 
            this.checkFC_ACK_POS.AutoSize = true;
            this.checkFC_ACK_POS.Location = new System.Drawing.Point(6, 111);
            this.checkFC_ACK_POS.Name = "checkFC_ACK_POS";
            this.checkFC_ACK_POS.Size = new System.Drawing.Size(67, 17);
            this.checkFC_ACK_POS.TabIndex = 4;
            this.checkFC_ACK_POS.Text = "ACK.pos";
            this.checkFC_ACK_POS.UseVisualStyleBackColor = true;
            // 
            // checkFC_SC
            // 
            this.checkFC_SC.AutoSize = true;
            this.checkFC_SC.Location = new System.Drawing.Point(425, 325);
            this.checkFC_SC.Name = "checkFC_SC";
            this.checkFC_SC.Size = new System.Drawing.Size(40, 17);
            this.checkFC_SC.TabIndex = 4;
            this.checkFC_SC.Text = "SC";
            this.checkFC_SC.UseVisualStyleBackColor = true;
            this.checkFC_SC.Visible = false;
            // 
            // checkFC_SRD_HIGH
            // 
            this.checkFC_SRD_HIGH.AutoSize = true;
            this.checkFC_SRD_HIGH.Location = new System.Drawing.Point(6, 88);
            this.checkFC_SRD_HIGH.Name = "checkFC_SRD_HIGH";
            this.checkFC_SRD_HIGH.Size = new System.Drawing.Size(82, 17);
            this.checkFC_SRD_HIGH.TabIndex = 3;
            this.checkFC_SRD_HIGH.Text = "SRD_HIGH";
            this.checkFC_SRD_HIGH.UseVisualStyleBackColor = true;
            // 
            // checkFC_SRD_LOW
            // 
            this.checkFC_SRD_LOW.AutoSize = true;
            this.checkFC_SRD_LOW.Location = new System.Drawing.Point(6, 65);
            this.checkFC_SRD_LOW.Name = "checkFC_SRD_LOW";
            this.checkFC_SRD_LOW.Size = new System.Drawing.Size(80, 17);
            this.checkFC_SRD_LOW.TabIndex = 2;
            this.checkFC_SRD_LOW.Text = "SRD_LOW";
            this.checkFC_SRD_LOW.UseVisualStyleBackColor = true;
            // 
            // checkFC_SDN_HIGH
            // 
            this.checkFC_SDN_HIGH.AutoSize = true;
            this.checkFC_SDN_HIGH.Location = new System.Drawing.Point(6, 42);
            this.checkFC_SDN_HIGH.Name = "checkFC_SDN_HIGH";
            this.checkFC_SDN_HIGH.Size = new System.Drawing.Size(82, 17);
            this.checkFC_SDN_HIGH.TabIndex = 1;
            this.checkFC_SDN_HIGH.Text = "SDN_HIGH";
            this.checkFC_SDN_HIGH.UseVisualStyleBackColor = true;
            // 
            // checkFC_SDN_LOW
            // 
            this.checkFC_SDN_LOW.AutoSize = true;
            this.checkFC_SDN_LOW.Location = new System.Drawing.Point(6, 19);
            this.checkFC_SDN_LOW.Name = "checkFC_SDN_LOW";
            this.checkFC_SDN_LOW.Size = new System.Drawing.Size(80, 17);
            this.checkFC_SDN_LOW.TabIndex = 0;
            this.checkFC_SDN_LOW.Text = "SDN_LOW";
            this.checkFC_SDN_LOW.UseVisualStyleBackColor = true;
            // 
            // groupDSAP
            // 
            this.groupDSAP.Controls.Add(this.checkDSAP_ChkCfg);
            this.groupDSAP.Controls.Add(this.checkDSAP_SetPrm);
            this.groupDSAP.Controls.Add(this.checkDSAP_SlaveDiagnosis);
            this.groupDSAP.Controls.Add(this.checkDSAP_GetCfg);
            this.groupDSAP.Controls.Add(this.checkDSAP_GlobalControl);
            this.groupDSAP.Controls.Add(this.checkDSAP_RdOutp);
            this.groupDSAP.Controls.Add(this.checkDSAP_RdInp);
            this.groupDSAP.Controls.Add(this.checkDSAP_SetSlaveAdd);
            this.groupDSAP.Controls.Add(this.checkDSAP_Nil);
            this.groupDSAP.Location = new System.Drawing.Point(419, 7);
            this.groupDSAP.Name = "groupDSAP";
            this.groupDSAP.Size = new System.Drawing.Size(128, 243);
            this.groupDSAP.TabIndex = 9;
            this.groupDSAP.TabStop = false;
            this.groupDSAP.Text = "Ziel-SAP";
            // 
            // checkDSAP_ChkCfg
            // 
            this.checkDSAP_ChkCfg.AutoSize = true;
            this.checkDSAP_ChkCfg.Location = new System.Drawing.Point(7, 211);
            this.checkDSAP_ChkCfg.Name = "checkDSAP_ChkCfg";
            this.checkDSAP_ChkCfg.Size = new System.Drawing.Size(64, 17);
            this.checkDSAP_ChkCfg.TabIndex = 8;
            this.checkDSAP_ChkCfg.Text = "Chk Cfg";
            this.checkDSAP_ChkCfg.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_SetPrm
            // 
            this.checkDSAP_SetPrm.AutoSize = true;
            this.checkDSAP_SetPrm.Location = new System.Drawing.Point(7, 187);
            this.checkDSAP_SetPrm.Name = "checkDSAP_SetPrm";
            this.checkDSAP_SetPrm.Size = new System.Drawing.Size(63, 17);
            this.checkDSAP_SetPrm.TabIndex = 7;
            this.checkDSAP_SetPrm.Text = "Set Prm";
            this.checkDSAP_SetPrm.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_SlaveDiagnosis
            // 
            this.checkDSAP_SlaveDiagnosis.AutoSize = true;
            this.checkDSAP_SlaveDiagnosis.Location = new System.Drawing.Point(7, 163);
            this.checkDSAP_SlaveDiagnosis.Name = "checkDSAP_SlaveDiagnosis";
            this.checkDSAP_SlaveDiagnosis.Size = new System.Drawing.Size(102, 17);
            this.checkDSAP_SlaveDiagnosis.TabIndex = 6;
            this.checkDSAP_SlaveDiagnosis.Text = "Slave Diagnosis";
            this.checkDSAP_SlaveDiagnosis.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_GetCfg
            // 
            this.checkDSAP_GetCfg.AutoSize = true;
            this.checkDSAP_GetCfg.Location = new System.Drawing.Point(7, 139);
            this.checkDSAP_GetCfg.Name = "checkDSAP_GetCfg";
            this.checkDSAP_GetCfg.Size = new System.Drawing.Size(62, 17);
            this.checkDSAP_GetCfg.TabIndex = 5;
            this.checkDSAP_GetCfg.Text = "Get Cfg";
            this.checkDSAP_GetCfg.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_GlobalControl
            // 
            this.checkDSAP_GlobalControl.AutoSize = true;
            this.checkDSAP_GlobalControl.Location = new System.Drawing.Point(7, 115);
            this.checkDSAP_GlobalControl.Name = "checkDSAP_GlobalControl";
            this.checkDSAP_GlobalControl.Size = new System.Drawing.Size(92, 17);
            this.checkDSAP_GlobalControl.TabIndex = 4;
            this.checkDSAP_GlobalControl.Text = "Global Control";
            this.checkDSAP_GlobalControl.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_RdOutp
            // 
            this.checkDSAP_RdOutp.AutoSize = true;
            this.checkDSAP_RdOutp.Location = new System.Drawing.Point(7, 91);
            this.checkDSAP_RdOutp.Name = "checkDSAP_RdOutp";
            this.checkDSAP_RdOutp.Size = new System.Drawing.Size(66, 17);
            this.checkDSAP_RdOutp.TabIndex = 3;
            this.checkDSAP_RdOutp.Text = "Rd Outp";
            this.checkDSAP_RdOutp.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_RdInp
            // 
            this.checkDSAP_RdInp.AutoSize = true;
            this.checkDSAP_RdInp.Location = new System.Drawing.Point(7, 67);
            this.checkDSAP_RdInp.Name = "checkDSAP_RdInp";
            this.checkDSAP_RdInp.Size = new System.Drawing.Size(58, 17);
            this.checkDSAP_RdInp.TabIndex = 2;
            this.checkDSAP_RdInp.Text = "Rd Inp";
            this.checkDSAP_RdInp.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_SetSlaveAdd
            // 
            this.checkDSAP_SetSlaveAdd.AutoSize = true;
            this.checkDSAP_SetSlaveAdd.Location = new System.Drawing.Point(7, 43);
            this.checkDSAP_SetSlaveAdd.Name = "checkDSAP_SetSlaveAdd";
            this.checkDSAP_SetSlaveAdd.Size = new System.Drawing.Size(94, 17);
            this.checkDSAP_SetSlaveAdd.TabIndex = 1;
            this.checkDSAP_SetSlaveAdd.Text = "Set Slave Add";
            this.checkDSAP_SetSlaveAdd.UseVisualStyleBackColor = true;
            // 
            // checkDSAP_Nil
            // 
            this.checkDSAP_Nil.AutoSize = true;
            this.checkDSAP_Nil.Location = new System.Drawing.Point(7, 19);
            this.checkDSAP_Nil.Name = "checkDSAP_Nil";
            this.checkDSAP_Nil.Size = new System.Drawing.Size(43, 17);
            this.checkDSAP_Nil.TabIndex = 0;
            this.checkDSAP_Nil.Text = "NIL";
            this.checkDSAP_Nil.UseVisualStyleBackColor = true;
            // 
            // groupSSAP
            // 
            this.groupSSAP.Controls.Add(this.checkSSAP_ChkCfg);
            this.groupSSAP.Controls.Add(this.checkSSAP_SetPrm);
            this.groupSSAP.Controls.Add(this.checkSSAP_SlaveDiagnosis);
            this.groupSSAP.Controls.Add(this.checkSSAP_GetCfg);
            this.groupSSAP.Controls.Add(this.checkSSAP_GlobalControl);
            this.groupSSAP.Controls.Add(this.checkSSAP_RdOutp);
            this.groupSSAP.Controls.Add(this.checkSSAP_RdInp);
            this.groupSSAP.Controls.Add(this.checkSSAP_SetSlaveAdd);
            this.groupSSAP.Controls.Add(this.checkSSAP_Nil);
            this.groupSSAP.Location = new System.Drawing.Point(285, 7);
            this.groupSSAP.Name = "groupSSAP";
            this.groupSSAP.Size = new System.Drawing.Size(128, 243);
            this.groupSSAP.TabIndex = 2;
            this.groupSSAP.TabStop = false;
            this.groupSSAP.Text = "Quell-SAP";
            // 
            // checkSSAP_ChkCfg
            // 
            this.checkSSAP_ChkCfg.AutoSize = true;
            this.checkSSAP_ChkCfg.Location = new System.Drawing.Point(7, 211);
            this.checkSSAP_ChkCfg.Name = "checkSSAP_ChkCfg";
            this.checkSSAP_ChkCfg.Size = new System.Drawing.Size(64, 17);
            this.checkSSAP_ChkCfg.TabIndex = 8;
            this.checkSSAP_ChkCfg.Text = "Chk Cfg";
            this.checkSSAP_ChkCfg.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_SetPrm
            // 
            this.checkSSAP_SetPrm.AutoSize = true;
            this.checkSSAP_SetPrm.Location = new System.Drawing.Point(7, 187);
            this.checkSSAP_SetPrm.Name = "checkSSAP_SetPrm";
            this.checkSSAP_SetPrm.Size = new System.Drawing.Size(63, 17);
            this.checkSSAP_SetPrm.TabIndex = 7;
            this.checkSSAP_SetPrm.Text = "Set Prm";
            this.checkSSAP_SetPrm.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_SlaveDiagnosis
            // 
            this.checkSSAP_SlaveDiagnosis.AutoSize = true;
            this.checkSSAP_SlaveDiagnosis.Location = new System.Drawing.Point(7, 163);
            this.checkSSAP_SlaveDiagnosis.Name = "checkSSAP_SlaveDiagnosis";
            this.checkSSAP_SlaveDiagnosis.Size = new System.Drawing.Size(102, 17);
            this.checkSSAP_SlaveDiagnosis.TabIndex = 6;
            this.checkSSAP_SlaveDiagnosis.Text = "Slave Diagnosis";
            this.checkSSAP_SlaveDiagnosis.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_GetCfg
            // 
            this.checkSSAP_GetCfg.AutoSize = true;
            this.checkSSAP_GetCfg.Location = new System.Drawing.Point(7, 139);
            this.checkSSAP_GetCfg.Name = "checkSSAP_GetCfg";
            this.checkSSAP_GetCfg.Size = new System.Drawing.Size(62, 17);
            this.checkSSAP_GetCfg.TabIndex = 5;
            this.checkSSAP_GetCfg.Text = "Get Cfg";
            this.checkSSAP_GetCfg.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_GlobalControl
            // 
            this.checkSSAP_GlobalControl.AutoSize = true;
            this.checkSSAP_GlobalControl.Location = new System.Drawing.Point(7, 115);
            this.checkSSAP_GlobalControl.Name = "checkSSAP_GlobalControl";
            this.checkSSAP_GlobalControl.Size = new System.Drawing.Size(92, 17);
            this.checkSSAP_GlobalControl.TabIndex = 4;
            this.checkSSAP_GlobalControl.Text = "Global Control";
            this.checkSSAP_GlobalControl.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_RdOutp
            // 
            this.checkSSAP_RdOutp.AutoSize = true;
            this.checkSSAP_RdOutp.Location = new System.Drawing.Point(7, 91);
            this.checkSSAP_RdOutp.Name = "checkSSAP_RdOutp";
            this.checkSSAP_RdOutp.Size = new System.Drawing.Size(66, 17);
            this.checkSSAP_RdOutp.TabIndex = 3;
            this.checkSSAP_RdOutp.Text = "Rd Outp";
            this.checkSSAP_RdOutp.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_RdInp
            // 
            this.checkSSAP_RdInp.AutoSize = true;
            this.checkSSAP_RdInp.Location = new System.Drawing.Point(7, 67);
            this.checkSSAP_RdInp.Name = "checkSSAP_RdInp";
            this.checkSSAP_RdInp.Size = new System.Drawing.Size(58, 17);
            this.checkSSAP_RdInp.TabIndex = 2;
            this.checkSSAP_RdInp.Text = "Rd Inp";
            this.checkSSAP_RdInp.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_SetSlaveAdd
            // 
            this.checkSSAP_SetSlaveAdd.AutoSize = true;
            this.checkSSAP_SetSlaveAdd.Location = new System.Drawing.Point(7, 43);
            this.checkSSAP_SetSlaveAdd.Name = "checkSSAP_SetSlaveAdd";
            this.checkSSAP_SetSlaveAdd.Size = new System.Drawing.Size(94, 17);
            this.checkSSAP_SetSlaveAdd.TabIndex = 1;
            this.checkSSAP_SetSlaveAdd.Text = "Set Slave Add";
            this.checkSSAP_SetSlaveAdd.UseVisualStyleBackColor = true;
            // 
            // checkSSAP_Nil
            // 
            this.checkSSAP_Nil.AutoSize = true;
            this.checkSSAP_Nil.Location = new System.Drawing.Point(7, 19);
            this.checkSSAP_Nil.Name = "checkSSAP_Nil";
            this.checkSSAP_Nil.Size = new System.Drawing.Size(43, 17);
            this.checkSSAP_Nil.TabIndex = 0;
            this.checkSSAP_Nil.Text = "NIL";
            this.checkSSAP_Nil.UseVisualStyleBackColor = true;
            // 
            // groupSD2
            // 
            this.groupSD2.Controls.Add(this.checkSD2LengthRepeat);
            this.groupSD2.Controls.Add(this.textSD2Length);
            this.groupSD2.Controls.Add(this.checkSD2Length);
            this.groupSD2.Enabled = false;
            this.groupSD2.Location = new System.Drawing.Point(126, 7);
            this.groupSD2.Name = "groupSD2";
            this.groupSD2.Size = new System.Drawing.Size(153, 143);
            this.groupSD2.TabIndex = 1;
            this.groupSD2.TabStop = false;
            this.groupSD2.Text = "SD2";
            // 
            // checkSD2LengthRepeat
            // 
            this.checkSD2LengthRepeat.AutoSize = true;
            this.checkSD2LengthRepeat.Location = new System.Drawing.Point(7, 91);
            this.checkSD2LengthRepeat.Name = "checkSD2LengthRepeat";
            this.checkSD2LengthRepeat.Size = new System.Drawing.Size(125, 17);
            this.checkSD2LengthRepeat.TabIndex = 2;
            this.checkSD2LengthRepeat.Text = "Längenwiederholung";
            this.checkSD2LengthRepeat.UseVisualStyleBackColor = true;
            this.checkSD2LengthRepeat.Visible = false;
            // 
            // textSD2Length
            // 
            this.textSD2Length.Location = new System.Drawing.Point(27, 43);
            this.textSD2Length.Name = "textSD2Length";
            this.textSD2Length.ReadOnly = true;
            this.textSD2Length.Size = new System.Drawing.Size(116, 20);
            this.textSD2Length.TabIndex = 1;
            // 
            // checkSD2Length
            // 
            this.checkSD2Length.AutoSize = true;
            this.checkSD2Length.Location = new System.Drawing.Point(7, 20);
            this.checkSD2Length.Name = "checkSD2Length";
            this.checkSD2Length.Size = new System.Drawing.Size(136, 17);
            this.checkSD2Length.TabIndex = 0;
            this.checkSD2Length.Text = "Feste Telegrammlänge:";
            this.checkSD2Length.UseVisualStyleBackColor = true;
            this.checkSD2Length.CheckedChanged += new System.EventHandler(this.checkSD2Length_CheckedChanged);
            // 
            // groupStartDelimiter
            // 
            this.groupStartDelimiter.Controls.Add(this.checkStartDelimiter_SC);
            this.groupStartDelimiter.Controls.Add(this.checkStartDelimiter_SD4);
            this.groupStartDelimiter.Controls.Add(this.checkStartDelimiter_SD3);
            this.groupStartDelimiter.Controls.Add(this.checkStartDelimiter_SD2);
            this.groupStartDelimiter.Controls.Add(this.checkStartDelimiter_SD1);
            this.groupStartDelimiter.Location = new System.Drawing.Point(7, 7);
            this.groupStartDelimiter.Name = "groupStartDelimiter";
            this.groupStartDelimiter.Size = new System.Drawing.Size(113, 143);
            this.groupStartDelimiter.TabIndex = 0;
            this.groupStartDelimiter.TabStop = false;
            this.groupStartDelimiter.Text = "Startdelimiter";
            // 
            // checkStartDelimiter_SC
            // 
            this.checkStartDelimiter_SC.AutoSize = true;
            this.checkStartDelimiter_SC.Location = new System.Drawing.Point(6, 115);
            this.checkStartDelimiter_SC.Name = "checkStartDelimiter_SC";
            this.checkStartDelimiter_SC.Size = new System.Drawing.Size(40, 17);
            this.checkStartDelimiter_SC.TabIndex = 4;
            this.checkStartDelimiter_SC.Text = "SC";
            this.checkStartDelimiter_SC.UseVisualStyleBackColor = true;
            // 
            // checkStartDelimiter_SD4
            // 
            this.checkStartDelimiter_SD4.AutoSize = true;
            this.checkStartDelimiter_SD4.Location = new System.Drawing.Point(6, 91);
            this.checkStartDelimiter_SD4.Name = "checkStartDelimiter_SD4";
            this.checkStartDelimiter_SD4.Size = new System.Drawing.Size(87, 17);
            this.checkStartDelimiter_SD4.TabIndex = 3;
            this.checkStartDelimiter_SD4.Text = "SD4 (Token)";
            this.checkStartDelimiter_SD4.UseVisualStyleBackColor = true;
            // 
            // checkStartDelimiter_SD3
            // 
            this.checkStartDelimiter_SD3.AutoSize = true;
            this.checkStartDelimiter_SD3.Location = new System.Drawing.Point(6, 67);
            this.checkStartDelimiter_SD3.Name = "checkStartDelimiter_SD3";
            this.checkStartDelimiter_SD3.Size = new System.Drawing.Size(47, 17);
            this.checkStartDelimiter_SD3.TabIndex = 2;
            this.checkStartDelimiter_SD3.Text = "SD3";
            this.checkStartDelimiter_SD3.UseVisualStyleBackColor = true;
            // 
            // checkStartDelimiter_SD2
            // 
            this.checkStartDelimiter_SD2.AutoSize = true;
            this.checkStartDelimiter_SD2.Location = new System.Drawing.Point(6, 43);
            this.checkStartDelimiter_SD2.Name = "checkStartDelimiter_SD2";
            this.checkStartDelimiter_SD2.Size = new System.Drawing.Size(47, 17);
            this.checkStartDelimiter_SD2.TabIndex = 1;
            this.checkStartDelimiter_SD2.Text = "SD2";
            this.checkStartDelimiter_SD2.UseVisualStyleBackColor = true;
            this.checkStartDelimiter_SD2.CheckedChanged += new System.EventHandler(this.checkStartDelimiter_SD2_CheckedChanged);
            // 
            // checkStartDelimiter_SD1
            // 
            this.checkStartDelimiter_SD1.AutoSize = true;
            this.checkStartDelimiter_SD1.Location = new System.Drawing.Point(6, 19);
            this.checkStartDelimiter_SD1.Name = "checkStartDelimiter_SD1";
            this.checkStartDelimiter_SD1.Size = new System.Drawing.Size(47, 17);
            this.checkStartDelimiter_SD1.TabIndex = 0;
            this.checkStartDelimiter_SD1.Text = "SD1";
            this.checkStartDelimiter_SD1.UseVisualStyleBackColor = true;
            // 
            // tabLayer7
            // 
            this.tabLayer7.Controls.Add(this.groupMSAC2);
            this.tabLayer7.Controls.Add(this.groupDPService);
            this.tabLayer7.Location = new System.Drawing.Point(4, 22);
            this.tabLayer7.Name = "tabLayer7";
            this.tabLayer7.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayer7.Size = new System.Drawing.Size(573, 344);
            this.tabLayer7.TabIndex = 2;
            this.tabLayer7.Text = "Schicht 7 (DP)";
            this.tabLayer7.UseVisualStyleBackColor = true;
            // 
            // groupMSAC2
            // 
            this.groupMSAC2.Controls.Add(this.checkMSAC2_DtErr);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_WriteErr);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_ReadErr);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_IdleResp);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_DtResp);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_WriteResp);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_ReadResp);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_InitResp);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_PollReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_IdleReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_AbortReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_DtReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_WriteReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_ReadReq);
            this.groupMSAC2.Controls.Add(this.checkMSAC2_InitReq);
            this.groupMSAC2.Location = new System.Drawing.Point(144, 7);
            this.groupMSAC2.Name = "groupMSAC2";
            this.groupMSAC2.Size = new System.Drawing.Size(415, 190);
            this.groupMSAC2.TabIndex = 1;
            this.groupMSAC2.TabStop = false;
            this.groupMSAC2.Text = "MSAC2";
            // 
            // checkMSAC2_DtErr
            // 
            this.checkMSAC2_DtErr.AutoSize = true;
            this.checkMSAC2_DtErr.Location = new System.Drawing.Point(287, 92);
            this.checkMSAC2_DtErr.Name = "checkMSAC2_DtErr";
            this.checkMSAC2_DtErr.Size = new System.Drawing.Size(122, 17);
            this.checkMSAC2_DtErr.TabIndex = 14;
            this.checkMSAC2_DtErr.Text = "Data Transport Error";
            this.checkMSAC2_DtErr.UseVisualStyleBackColor = true;
            this.checkMSAC2_DtErr.CheckedChanged += new System.EventHandler(this.checkMSAC2_DtErr_CheckedChanged);
            // 
            // checkMSAC2_WriteErr
            // 
            this.checkMSAC2_WriteErr.AutoSize = true;
            this.checkMSAC2_WriteErr.Location = new System.Drawing.Point(287, 68);
            this.checkMSAC2_WriteErr.Name = "checkMSAC2_WriteErr";
            this.checkMSAC2_WriteErr.Size = new System.Drawing.Size(76, 17);
            this.checkMSAC2_WriteErr.TabIndex = 13;
            this.checkMSAC2_WriteErr.Text = "Write Error";
            this.checkMSAC2_WriteErr.UseVisualStyleBackColor = true;
            this.checkMSAC2_WriteErr.CheckedChanged += new System.EventHandler(this.checkMSAC2_WriteErr_CheckedChanged);
            // 
            // checkMSAC2_ReadErr
            // 
            this.checkMSAC2_ReadErr.AutoSize = true;
            this.checkMSAC2_ReadErr.Location = new System.Drawing.Point(287, 44);
            this.checkMSAC2_ReadErr.Name = "checkMSAC2_ReadErr";
            this.checkMSAC2_ReadErr.Size = new System.Drawing.Size(77, 17);
            this.checkMSAC2_ReadErr.TabIndex = 12;
            this.checkMSAC2_ReadErr.Text = "Read Error";
            this.checkMSAC2_ReadErr.UseVisualStyleBackColor = true;
            this.checkMSAC2_ReadErr.CheckedChanged += new System.EventHandler(this.checkMSAC2_ReadErr_CheckedChanged);
            // 
            // checkMSAC2_IdleResp
            // 
            this.checkMSAC2_IdleResp.AutoSize = true;
            this.checkMSAC2_IdleResp.Location = new System.Drawing.Point(147, 140);
            this.checkMSAC2_IdleResp.Name = "checkMSAC2_IdleResp";
            this.checkMSAC2_IdleResp.Size = new System.Drawing.Size(94, 17);
            this.checkMSAC2_IdleResp.TabIndex = 11;
            this.checkMSAC2_IdleResp.Text = "Idle Response";
            this.checkMSAC2_IdleResp.UseVisualStyleBackColor = true;
            // 
            // checkMSAC2_DtResp
            // 
            this.checkMSAC2_DtResp.AutoSize = true;
            this.checkMSAC2_DtResp.Location = new System.Drawing.Point(147, 92);
            this.checkMSAC2_DtResp.Name = "checkMSAC2_DtResp";
            this.checkMSAC2_DtResp.Size = new System.Drawing.Size(128, 17);
            this.checkMSAC2_DtResp.TabIndex = 10;
            this.checkMSAC2_DtResp.Text = "Data Transport Resp.";
            this.checkMSAC2_DtResp.UseVisualStyleBackColor = true;
            this.checkMSAC2_DtResp.CheckedChanged += new System.EventHandler(this.checkMSAC2_DtResp_CheckedChanged);
            // 
            // checkMSAC2_WriteResp
            // 
            this.checkMSAC2_WriteResp.AutoSize = true;
            this.checkMSAC2_WriteResp.Location = new System.Drawing.Point(147, 68);
            this.checkMSAC2_WriteResp.Name = "checkMSAC2_WriteResp";
            this.checkMSAC2_WriteResp.Size = new System.Drawing.Size(102, 17);
            this.checkMSAC2_WriteResp.TabIndex = 9;
            this.checkMSAC2_WriteResp.Text = "Write Response";
            this.checkMSAC2_WriteResp.UseVisualStyleBackColor = true;
            this.checkMSAC2_WriteResp.CheckedChanged += new System.EventHandler(this.checkMSAC2_WriteResp_CheckedChanged);
            // 
            // checkMSAC2_ReadResp
            // 
            this.checkMSAC2_ReadResp.AutoSize = true;
            this.checkMSAC2_ReadResp.Location = new System.Drawing.Point(147, 44);
            this.checkMSAC2_ReadResp.Name = "checkMSAC2_ReadResp";
            this.checkMSAC2_ReadResp.Size = new System.Drawing.Size(103, 17);
            this.checkMSAC2_ReadResp.TabIndex = 8;
            this.checkMSAC2_ReadResp.Text = "Read Response";
            this.checkMSAC2_ReadResp.UseVisualStyleBackColor = true;
            this.checkMSAC2_ReadResp.CheckedChanged += new System.EventHandler(this.checkMSAC2_ReadResp_CheckedChanged);
            // 
            // checkMSAC2_InitResp
            // 
            this.checkMSAC2_InitResp.AutoSize = true;
            this.checkMSAC2_InitResp.Location = new System.Drawing.Point(147, 20);
            this.checkMSAC2_InitResp.Name = "checkMSAC2_InitResp";
            this.checkMSAC2_InitResp.Size = new System.Drawing.Size(91, 17);
            this.checkMSAC2_InitResp.TabIndex = 7;
            this.checkMSAC2_InitResp.Text = "Init Response";
            this.checkMSAC2_InitResp.UseVisualStyleBackColor = true;
            // 
            // checkMSAC2_PollReq
            // 
            this.checkMSAC2_PollReq.AutoSize = true;
            this.checkMSAC2_PollReq.Location = new System.Drawing.Point(7, 164);
            this.checkMSAC2_PollReq.Name = "checkMSAC2_PollReq";
            this.checkMSAC2_PollReq.Size = new System.Drawing.Size(86, 17);
            this.checkMSAC2_PollReq.TabIndex = 6;
            this.checkMSAC2_PollReq.Text = "Poll Request";
            this.checkMSAC2_PollReq.UseVisualStyleBackColor = true;
            // 
            // checkMSAC2_IdleReq
            // 
            this.checkMSAC2_IdleReq.AutoSize = true;
            this.checkMSAC2_IdleReq.Location = new System.Drawing.Point(7, 140);
            this.checkMSAC2_IdleReq.Name = "checkMSAC2_IdleReq";
            this.checkMSAC2_IdleReq.Size = new System.Drawing.Size(86, 17);
            this.checkMSAC2_IdleReq.TabIndex = 5;
            this.checkMSAC2_IdleReq.Text = "Idle Request";
            this.checkMSAC2_IdleReq.UseVisualStyleBackColor = true;
            // 
            // checkMSAC2_AbortReq
            // 
            this.checkMSAC2_AbortReq.AutoSize = true;
            this.checkMSAC2_AbortReq.Location = new System.Drawing.Point(7, 116);
            this.checkMSAC2_AbortReq.Name = "checkMSAC2_AbortReq";
            this.checkMSAC2_AbortReq.Size = new System.Drawing.Size(94, 17);
            this.checkMSAC2_AbortReq.TabIndex = 4;
            this.checkMSAC2_AbortReq.Text = "Abort Request";
            this.checkMSAC2_AbortReq.UseVisualStyleBackColor = true;
            // 
            // checkMSAC2_DtReq
            // 
            this.checkMSAC2_DtReq.AutoSize = true;
            this.checkMSAC2_DtReq.Location = new System.Drawing.Point(7, 92);
            this.checkMSAC2_DtReq.Name = "checkMSAC2_DtReq";
            this.checkMSAC2_DtReq.Size = new System.Drawing.Size(123, 17);
            this.checkMSAC2_DtReq.TabIndex = 3;
            this.checkMSAC2_DtReq.Text = "Data Transport Req.";
            this.checkMSAC2_DtReq.UseVisualStyleBackColor = true;
            this.checkMSAC2_DtReq.CheckedChanged += new System.EventHandler(this.checkMSAC2_DtReq_CheckedChanged);
            // 
            // checkMSAC2_WriteReq
            // 
            this.checkMSAC2_WriteReq.AutoSize = true;
            this.checkMSAC2_WriteReq.Location = new System.Drawing.Point(7, 68);
            this.checkMSAC2_WriteReq.Name = "checkMSAC2_WriteReq";
            this.checkMSAC2_WriteReq.Size = new System.Drawing.Size(94, 17);
            this.checkMSAC2_WriteReq.TabIndex = 2;
            this.checkMSAC2_WriteReq.Text = "Write Request";
            this.checkMSAC2_WriteReq.UseVisualStyleBackColor = true;
            this.checkMSAC2_WriteReq.CheckedChanged += new System.EventHandler(this.checkMSAC2_WriteReq_CheckedChanged);
            // 
            // checkMSAC2_ReadReq
            // 
            this.checkMSAC2_ReadReq.AutoSize = true;
            this.checkMSAC2_ReadReq.Location = new System.Drawing.Point(7, 44);
            this.checkMSAC2_ReadReq.Name = "checkMSAC2_ReadReq";
            this.checkMSAC2_ReadReq.Size = new System.Drawing.Size(95, 17);
            this.checkMSAC2_ReadReq.TabIndex = 1;
            this.checkMSAC2_ReadReq.Text = "Read Request";
            this.checkMSAC2_ReadReq.UseVisualStyleBackColor = true;
            this.checkMSAC2_ReadReq.CheckedChanged += new System.EventHandler(this.checkMSAC2_ReadReq_CheckedChanged);
            // 
            // checkMSAC2_InitReq
            // 
            this.checkMSAC2_InitReq.AutoSize = true;
            this.checkMSAC2_InitReq.Location = new System.Drawing.Point(7, 20);
            this.checkMSAC2_InitReq.Name = "checkMSAC2_InitReq";
            this.checkMSAC2_InitReq.Size = new System.Drawing.Size(83, 17);
            this.checkMSAC2_InitReq.TabIndex = 0;
            this.checkMSAC2_InitReq.Text = "Init Request";
            this.checkMSAC2_InitReq.UseVisualStyleBackColor = true;
            // 
            // groupDPService
            // 
            this.groupDPService.Controls.Add(this.checkDPService_ChkCfg);
            this.groupDPService.Controls.Add(this.checkDPService_SetPrm);
            this.groupDPService.Controls.Add(this.checkDPService_SlaveDiagnosis);
            this.groupDPService.Controls.Add(this.checkDPService_GetCfg);
            this.groupDPService.Controls.Add(this.checkDPService_GlobalControl);
            this.groupDPService.Controls.Add(this.checkDPService_RdOutp);
            this.groupDPService.Controls.Add(this.checkDPService_RdInp);
            this.groupDPService.Controls.Add(this.checkDPService_SetSlaveAdd);
            this.groupDPService.Controls.Add(this.checkDPService_DataExchange);
            this.groupDPService.Location = new System.Drawing.Point(4, 7);
            this.groupDPService.Name = "groupDPService";
            this.groupDPService.Size = new System.Drawing.Size(133, 278);
            this.groupDPService.TabIndex = 0;
            this.groupDPService.TabStop = false;
            this.groupDPService.Text = "DP-Dienste";
            // 
            // checkDPService_ChkCfg
            // 
            this.checkDPService_ChkCfg.AutoSize = true;
            this.checkDPService_ChkCfg.Location = new System.Drawing.Point(7, 212);
            this.checkDPService_ChkCfg.Name = "checkDPService_ChkCfg";
            this.checkDPService_ChkCfg.Size = new System.Drawing.Size(67, 17);
            this.checkDPService_ChkCfg.TabIndex = 8;
            this.checkDPService_ChkCfg.Text = "Chk Cfg ";
            this.checkDPService_ChkCfg.UseVisualStyleBackColor = true;
            // 
            // checkDPService_SetPrm
            // 
            this.checkDPService_SetPrm.AutoSize = true;
            this.checkDPService_SetPrm.Location = new System.Drawing.Point(7, 188);
            this.checkDPService_SetPrm.Name = "checkDPService_SetPrm";
            this.checkDPService_SetPrm.Size = new System.Drawing.Size(63, 17);
            this.checkDPService_SetPrm.TabIndex = 7;
            this.checkDPService_SetPrm.Text = "Set Prm";
            this.checkDPService_SetPrm.UseVisualStyleBackColor = true;
            // 
            // checkDPService_SlaveDiagnosis
            // 
            this.checkDPService_SlaveDiagnosis.AutoSize = true;
            this.checkDPService_SlaveDiagnosis.Location = new System.Drawing.Point(7, 164);
            this.checkDPService_SlaveDiagnosis.Name = "checkDPService_SlaveDiagnosis";
            this.checkDPService_SlaveDiagnosis.Size = new System.Drawing.Size(102, 17);
            this.checkDPService_SlaveDiagnosis.TabIndex = 6;
            this.checkDPService_SlaveDiagnosis.Text = "Slave Diagnosis";
            this.checkDPService_SlaveDiagnosis.UseVisualStyleBackColor = true;
            // 
            // checkDPService_GetCfg
            // 
            this.checkDPService_GetCfg.AutoSize = true;
            this.checkDPService_GetCfg.Location = new System.Drawing.Point(7, 140);
            this.checkDPService_GetCfg.Name = "checkDPService_GetCfg";
            this.checkDPService_GetCfg.Size = new System.Drawing.Size(62, 17);
            this.checkDPService_GetCfg.TabIndex = 5;
            this.checkDPService_GetCfg.Text = "Get Cfg";
            this.checkDPService_GetCfg.UseVisualStyleBackColor = true;
            // 
            // checkDPService_GlobalControl
            // 
            this.checkDPService_GlobalControl.AutoSize = true;
            this.checkDPService_GlobalControl.Location = new System.Drawing.Point(7, 116);
            this.checkDPService_GlobalControl.Name = "checkDPService_GlobalControl";
            this.checkDPService_GlobalControl.Size = new System.Drawing.Size(92, 17);
            this.checkDPService_GlobalControl.TabIndex = 4;
            this.checkDPService_GlobalControl.Text = "Global Control";
            this.checkDPService_GlobalControl.UseVisualStyleBackColor = true;
            // 
            // checkDPService_RdOutp
            // 
            this.checkDPService_RdOutp.AutoSize = true;
            this.checkDPService_RdOutp.Location = new System.Drawing.Point(7, 92);
            this.checkDPService_RdOutp.Name = "checkDPService_RdOutp";
            this.checkDPService_RdOutp.Size = new System.Drawing.Size(66, 17);
            this.checkDPService_RdOutp.TabIndex = 3;
            this.checkDPService_RdOutp.Text = "Rd Outp";
            this.checkDPService_RdOutp.UseVisualStyleBackColor = true;
            // 
            // checkDPService_RdInp
            // 
            this.checkDPService_RdInp.AutoSize = true;
            this.checkDPService_RdInp.Location = new System.Drawing.Point(7, 68);
            this.checkDPService_RdInp.Name = "checkDPService_RdInp";
            this.checkDPService_RdInp.Size = new System.Drawing.Size(58, 17);
            this.checkDPService_RdInp.TabIndex = 2;
            this.checkDPService_RdInp.Text = "Rd Inp";
            this.checkDPService_RdInp.UseVisualStyleBackColor = true;
            // 
            // checkDPService_SetSlaveAdd
            // 
            this.checkDPService_SetSlaveAdd.AutoSize = true;
            this.checkDPService_SetSlaveAdd.Location = new System.Drawing.Point(7, 44);
            this.checkDPService_SetSlaveAdd.Name = "checkDPService_SetSlaveAdd";
            this.checkDPService_SetSlaveAdd.Size = new System.Drawing.Size(94, 17);
            this.checkDPService_SetSlaveAdd.TabIndex = 1;
            this.checkDPService_SetSlaveAdd.Text = "Set Slave Add";
            this.checkDPService_SetSlaveAdd.UseVisualStyleBackColor = true;
            // 
            // checkDPService_DataExchange
            // 
            this.checkDPService_DataExchange.AutoSize = true;
            this.checkDPService_DataExchange.Location = new System.Drawing.Point(7, 20);
            this.checkDPService_DataExchange.Name = "checkDPService_DataExchange";
            this.checkDPService_DataExchange.Size = new System.Drawing.Size(100, 17);
            this.checkDPService_DataExchange.TabIndex = 0;
            this.checkDPService_DataExchange.Text = "Data Exchange";
            this.checkDPService_DataExchange.UseVisualStyleBackColor = true;
            // 
            // tabLayer8
            // 
            this.tabLayer8.Controls.Add(this.groupL8Service);
            this.tabLayer8.Controls.Add(this.groupDPData);
            this.tabLayer8.Controls.Add(this.groupSlotIndex);
            this.tabLayer8.Location = new System.Drawing.Point(4, 22);
            this.tabLayer8.Name = "tabLayer8";
            this.tabLayer8.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayer8.Size = new System.Drawing.Size(573, 344);
            this.tabLayer8.TabIndex = 3;
            this.tabLayer8.Text = "Schicht 8 (Appl)";
            this.tabLayer8.UseVisualStyleBackColor = true;
            // 
            // groupL8Service
            // 
            this.groupL8Service.Controls.Add(this.checkParam);
            this.groupL8Service.Controls.Add(this.checkProcess);
            this.groupL8Service.Location = new System.Drawing.Point(6, 6);
            this.groupL8Service.Name = "groupL8Service";
            this.groupL8Service.Size = new System.Drawing.Size(215, 81);
            this.groupL8Service.TabIndex = 4;
            this.groupL8Service.TabStop = false;
            this.groupL8Service.Text = "Service";
            // 
            // checkParam
            // 
            this.checkParam.AutoSize = true;
            this.checkParam.Location = new System.Drawing.Point(7, 46);
            this.checkParam.Name = "checkParam";
            this.checkParam.Size = new System.Drawing.Size(82, 17);
            this.checkParam.TabIndex = 1;
            this.checkParam.Text = "Param Data";
            this.checkParam.UseVisualStyleBackColor = true;
            this.checkParam.CheckedChanged += new System.EventHandler(this.checkParam_CheckedChanged);
            // 
            // checkProcess
            // 
            this.checkProcess.Location = new System.Drawing.Point(7, 16);
            this.checkProcess.Name = "checkProcess";
            this.checkProcess.Size = new System.Drawing.Size(202, 24);
            this.checkProcess.TabIndex = 0;
            this.checkProcess.Text = "Process Data";
            this.checkProcess.UseVisualStyleBackColor = true;
            // 
            // groupDPData
            // 
            this.groupDPData.Location = new System.Drawing.Point(6, 94);
            this.groupDPData.Name = "groupDPData";
            this.groupDPData.Size = new System.Drawing.Size(216, 100);
            this.groupDPData.TabIndex = 5;
            this.groupDPData.TabStop = false;
            this.groupDPData.Text = "DP Nutzdaten";
            this.groupDPData.Visible = false;
            // 
            // groupSlotIndex
            // 
            this.groupSlotIndex.Controls.Add(this.checkIndex);
            this.groupSlotIndex.Controls.Add(this.checkSlot);
            this.groupSlotIndex.Controls.Add(this.labelIndex);
            this.groupSlotIndex.Controls.Add(this.textIndex);
            this.groupSlotIndex.Controls.Add(this.labelSlot);
            this.groupSlotIndex.Controls.Add(this.textSlot);
            this.groupSlotIndex.Enabled = false;
            this.groupSlotIndex.Location = new System.Drawing.Point(228, 6);
            this.groupSlotIndex.Name = "groupSlotIndex";
            this.groupSlotIndex.Size = new System.Drawing.Size(216, 81);
            this.groupSlotIndex.TabIndex = 3;
            this.groupSlotIndex.TabStop = false;
            this.groupSlotIndex.Text = "MSAC2 Nutzdaten";
            // 
            // checkIndex
            // 
            this.checkIndex.AutoSize = true;
            this.checkIndex.Location = new System.Drawing.Point(63, 50);
            this.checkIndex.Name = "checkIndex";
            this.checkIndex.Size = new System.Drawing.Size(15, 14);
            this.checkIndex.TabIndex = 5;
            this.checkIndex.UseVisualStyleBackColor = true;
            this.checkIndex.CheckedChanged += new System.EventHandler(this.checkIndex_CheckedChanged);
            // 
            // checkSlot
            // 
            this.checkSlot.AutoSize = true;
            this.checkSlot.Location = new System.Drawing.Point(63, 20);
            this.checkSlot.Name = "checkSlot";
            this.checkSlot.Size = new System.Drawing.Size(15, 14);
            this.checkSlot.TabIndex = 4;
            this.checkSlot.UseVisualStyleBackColor = true;
            this.checkSlot.CheckedChanged += new System.EventHandler(this.checkSlot_CheckedChanged);
            // 
            // labelIndex
            // 
            this.labelIndex.AutoSize = true;
            this.labelIndex.Location = new System.Drawing.Point(6, 50);
            this.labelIndex.Name = "labelIndex";
            this.labelIndex.Size = new System.Drawing.Size(33, 13);
            this.labelIndex.TabIndex = 3;
            this.labelIndex.Text = "Index";
            // 
            // textIndex
            // 
            this.textIndex.Location = new System.Drawing.Point(95, 47);
            this.textIndex.Name = "textIndex";
            this.textIndex.ReadOnly = true;
            this.textIndex.Size = new System.Drawing.Size(100, 20);
            this.textIndex.TabIndex = 2;
            // 
            // labelSlot
            // 
            this.labelSlot.AutoSize = true;
            this.labelSlot.Location = new System.Drawing.Point(6, 19);
            this.labelSlot.Name = "labelSlot";
            this.labelSlot.Size = new System.Drawing.Size(25, 13);
            this.labelSlot.TabIndex = 1;
            this.labelSlot.Text = "Slot";
            // 
            // textSlot
            // 
            this.textSlot.Location = new System.Drawing.Point(95, 17);
            this.textSlot.Name = "textSlot";
            this.textSlot.ReadOnly = true;
            this.textSlot.Size = new System.Drawing.Size(100, 20);
            this.textSlot.TabIndex = 0;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(514, 413);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(80, 23);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Übernehmen";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(433, 413);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(352, 413);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoad.Location = new System.Drawing.Point(13, 413);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 4;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSave.Location = new System.Drawing.Point(95, 413);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FilterSelection
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(601, 448);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(607, 473);
            this.Name = "FilterSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterSelection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterSelection_FormClosing);
            this.Shown += new System.EventHandler(this.FilterSelection_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabAddress.ResumeLayout(false);
            this.tabAddress.PerformLayout();
            this.groupAddress.ResumeLayout(false);
            this.groupAddress.PerformLayout();
            this.tabLayer2.ResumeLayout(false);
            this.tabLayer2.PerformLayout();
            this.groupFunctionsCode.ResumeLayout(false);
            this.groupFunctionsCode.PerformLayout();
            this.groupDSAP.ResumeLayout(false);
            this.groupDSAP.PerformLayout();
            this.groupSSAP.ResumeLayout(false);
            this.groupSSAP.PerformLayout();
            this.groupSD2.ResumeLayout(false);
            this.groupSD2.PerformLayout();
            this.groupStartDelimiter.ResumeLayout(false);
            this.groupStartDelimiter.PerformLayout();
            this.tabLayer7.ResumeLayout(false);
            this.groupMSAC2.ResumeLayout(false);
            this.groupMSAC2.PerformLayout();
            this.groupDPService.ResumeLayout(false);
            this.groupDPService.PerformLayout();
            this.tabLayer8.ResumeLayout(false);
            this.groupL8Service.ResumeLayout(false);
            this.groupL8Service.PerformLayout();
            this.groupSlotIndex.ResumeLayout(false);
            this.groupSlotIndex.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

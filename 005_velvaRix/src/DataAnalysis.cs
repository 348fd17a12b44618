/*
 * Shows a byte array as hexadecimal text and decodes the hex bytes the user selects in it as one
 * of ten data types. The owner sets m_byData, and optionally m_lPosX and m_lPosY, before showing
 * the form. The Shown handler moves the window and fills the read-only text box. When there are at
 * least four bytes, it also preselects them and decodes them at once. After that RefreshValue runs
 * only when Apply is clicked, and it reads the current selection and the combo index together. The
 * constructor registers the labels, buttons and form in the translation list of
 * DialogTranslationBase before calling OnLanguageChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace velvaRix
{
    public class DataAnalysis : DialogTranslationBase
    {
        /***********************************************************************************/
        /// <summary>
        /// Position in screen X
        /// </summary>
        public int m_lPosX = -1;
        /***********************************************************************************/
        /// <summary>
        /// Position in screen Y
        /// </summary>
        public int m_lPosY = -1;
        /***********************************************************************************/
        /// <summary>
        /// Data in byte format
        /// </summary>
        public byte[] m_byData = null;
        /***********************************************************************************/
        string[] m_sDataTypes = {"boolean","int8","int16","int32","uint8","uint16","uint32","float", "string","time" };
        /***********************************************************************************/
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DataAnalysis()
        {
            InitializeComponent();
            // Keeps the selected bytes highlighted while focus is on the combo box or the Apply
            // button, so the user can see which bytes RefreshValue will decode.
            textData.HideSelection = false;
            // The order of m_sDataTypes defines the combo indices that RefreshValue switches on,
            // so each entry must stay at the position of its case number; for example, index 7 is
            // float.
            for(int i=0;i<m_sDataTypes.Length;i++)
            {
                comboDataType.Items.Add(m_sDataTypes[i]);
            }
            // Index 7 makes float the default type. Float needs four bytes, which matches the
            // four-byte preselection made when the form is shown.
            comboDataType.SelectedIndex = 7;

            // add some objects to the translation list
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(labelData);
            m_lstDlgObjects.Add(labelDataType);
            m_lstDlgObjects.Add(labelValue);
            m_lstDlgObjects.Add(buttonClose);
            m_lstDlgObjects.Add(buttonApply);

            // Runs after all objects are added, so every registered object is included.
            OnLanguageChanged();
        }
        /***********************************************************************************/
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /***********************************************************************************/
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelData = new System.Windows.Forms.Label();
            this.textData = new System.Windows.Forms.TextBox();
            this.labelDataType = new System.Windows.Forms.Label();
            this.comboDataType = new System.Windows.Forms.ComboBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.textValue = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.Location = new System.Drawing.Point(10, 14);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(36, 13);
            this.labelData.TabIndex = 0;
            this.labelData.Text = "Daten";
            // 
            // textData
            // 
            this.textData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textData.Location = new System.Drawing.Point(13, 30);
            this.textData.Name = "textData";
            this.textData.ReadOnly = true;
            this.textData.Size = new System.Drawing.Size(221, 20);
            this.textData.TabIndex = 1;
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.Location = new System.Drawing.Point(10, 66);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(50, 13);
            this.labelDataType.TabIndex = 4;
            this.labelDataType.Text = "Datentyp";
            // 
            // comboDataType
            // 
            this.comboDataType.FormattingEnabled = true;
            this.comboDataType.Location = new System.Drawing.Point(66, 63);
            this.comboDataType.Name = "comboDataType";
            this.comboDataType.Size = new System.Drawing.Size(90, 21);
            this.comboDataType.TabIndex = 5;
            this.comboDataType.SelectedIndexChanged += new System.EventHandler(this.comboDataType_SelectedIndexChanged);
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(10, 137);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(30, 13);
            this.labelValue.TabIndex = 7;
            this.labelValue.Text = "Wert";
            // 
            // textValue
            // 
            this.textValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textValue.Location = new System.Drawing.Point(13, 153);
            this.textValue.Name = "textValue";
            this.textValue.ReadOnly = true;
            this.textValue.Size = new System.Drawing.Size(221, 20);
            this.textValue.TabIndex = 8;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(154, 192);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 23);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(154, 100);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(80, 23);
            this.buttonApply.TabIndex = 6;
            this.buttonApply.Text = "Übernehmen";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // DataAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(246, 229);
            this.Controls.Add(this.textData);
            this.Controls.Add(this.comboDataType);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.textValue);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelDataType);
            this.Controls.Add(this.labelData);
            this.Name = "DataAnalysis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataAnalysis";
            this.Shown += new System.EventHandler(this.DataAnalysis_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.TextBox textData;
        private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.ComboBox comboDataType;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.TextBox textValue;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonApply;
       
        /***********************************************************************************/
        #region Events
        /***********************************************************************************/
        private void DataAnalysis_Shown(object sender, EventArgs e)
        {
            // A negative coordinate, such as the -1 default, leaves the position chosen by
            // CenterParent in place; each axis is checked on its own.
            if(m_lPosX >= 0)
            {
                Left = m_lPosX;
            }
            if(m_lPosY >= 0)
            {
                Top = m_lPosY;
            }

            // With null data the text box stays empty and no value is decoded.
            if(m_byData != null)
            {
                string sData = "";
                for(int i=0;i<m_byData.Length;i++)
                {
                    // Each byte becomes two uppercase hex digits followed by a space, so {0x12,
                    // 0xAB} gives "12 AB ".
                    string sTmp = String.Format("{0:X2}",m_byData[i]);
                    sData += sTmp;
                    sData += " ";
                }
                textData.Text = sData;

                // With fewer than four bytes nothing is preselected, so no value appears until the
                // user selects bytes and clicks Apply.
                if(m_byData.Length>=4)
                {
                    // Eleven characters cover exactly four bytes, such as "12 AB 34 CD", without
                    // the trailing space; this selection is what RefreshValue reads.
                    textData.Select(0,11);
                    RefreshValue();
                }
            }
        }
        /***********************************************************************************/
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The value is only recomputed here and on Shown, because the combo's change handler
            // does nothing, so choosing another type alone leaves the old value shown.
            RefreshValue();
        }
        /***********************************************************************************/
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The same button is the form's CancelButton, so Escape triggers it as well.
            Close();
        }
        /***********************************************************************************/
        private void comboDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
       
        #endregion
        /***********************************************************************************/
        #region Eigene Funktionen
        /***********************************************************************************/
        private void RefreshValue()
        {
            // Only the highlighted part of textData is decoded. An empty selection yields zero
            // bytes, so the length checks below report too little data and the string type shows
            // an empty value.
            string sText = textData.SelectedText;

            //evtl. Leerzeichen global löschen:
            sText = sText.Replace(" ","");
            // A selection can start or end in the middle of a byte. An odd digit count gets a
            // leading zero, so "B 34" becomes "0B34" and decodes to 0x0B, 0x34.
            if((sText.Length & 1)>0)
            {
                // nur eine gerade Anzahl hex digits ergibt korrekte Bytes
                sText = "0"+sText;
            }
            int lLen = sText.Length/2;
            byte[] byData = new byte[lLen];
            for(int i=0;i<lLen;i++)
            {
                // Each pair of characters is parsed as base 16. The text box is only filled with
                // hex digits and spaces, so once the spaces are removed every pair parses.
                byData[i] = Convert.ToByte(sText.Substring(i*2,2),16);
            }

            // No case matches index -1, which the combo reports when no item is selected (for
            // example after text is typed into it); textValue then keeps its previous text.
            switch(comboDataType.SelectedIndex)
            {
                case 0:// boolean
                    if(lLen<1)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // Only the last selected byte counts and any nonzero value is true, so "00 01"
                    // gives true and "01 00" gives false.
                    if(byData[lLen-1]>0)
                        textValue.Text = "true";
                    else
                        textValue.Text = "false";
                    break;
                case 1: // int8
                    if(lLen<1)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // The last byte is reinterpreted as signed, so 0xFF shows -1.
                    sbyte sbTmp = (sbyte) byData[lLen-1];
                    textValue.Text = sbTmp.ToString();
                    break;
                case 2: // int16
                    if(lLen<2)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // The integer types read the last two or four selected bytes as big-endian, so
                    // "01 02 03" gives 0x0203 = 515. The 16-bit pattern is then cast to Int16, so
                    // 0xFF 0xFE shows -2.
                    UInt16 u16Tmp = Convert.ToUInt16((byData[lLen-2]*256) + byData[lLen-1]);
                    Int16 i16Tmp = (Int16)u16Tmp;
                    textValue.Text = i16Tmp.ToString();
                    break;
                case 3: // int32
                    if(lLen<4)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // Each byte is widened to UInt32 before it is multiplied, so 0xFF × 256³ stays
                    // in range and the largest sum is 0xFFFFFFFF. The cast to Int32 turns
                    // 0x80000000 into -2147483648.
                    UInt32 u32Tmp = Convert.ToUInt32(Convert.ToUInt32(byData[lLen-4])*256*256*256 + 
                                                     Convert.ToUInt32(byData[lLen-3])*256*256     + 
                                                     Convert.ToUInt32(byData[lLen-2])*256         + 
                                                     Convert.ToUInt32(byData[lLen-1]));
                    Int32 i32Tmp = (Int32)u32Tmp;
                    textValue.Text = i32Tmp.ToString();
                    break;
                case 4: // uint8
                    if(lLen<1)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    textValue.Text = byData[lLen-1].ToString();
                    break;
                case 5: // uint16
                    if(lLen<2)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    UInt16 u16TmpU = Convert.ToUInt16((byData[lLen-2]*256) + byData[lLen-1]);
                    textValue.Text = u16TmpU.ToString();
                    break;
                case 6: // uint32
                    if(lLen<4)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    UInt32 u32TmpU = Convert.ToUInt32(Convert.ToUInt32(byData[lLen-4])*256*256*256 + 
                                                     Convert.ToUInt32(byData[lLen-3])*256*256     + 
                                                     Convert.ToUInt32(byData[lLen-2])*256         + 
                                                     Convert.ToUInt32(byData[lLen-1]));
                    textValue.Text = u32TmpU.ToString();
                    break;
                case 7: // float
                    if(lLen<4)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // Float uses the first four selected bytes rather than the last. They are
                    // joined into a hex string and parsed as a big-endian number. GetBytes and
                    // ToSingle both use the machine byte order, so together they reinterpret those
                    // bits as an IEEE 754 single; "3F 80 00 00" shows 1.
                    string sHex = "";
                    for(int i=0;i<4;i++)
                    {
                        sHex += String.Format("{0:X2}",byData[i]);
                    }
                    UInt32 u32 = UInt32.Parse(sHex, System.Globalization.NumberStyles.AllowHexSpecifier);
                    byte[] bytes = BitConverter.GetBytes(u32);
                    float fTmp = BitConverter.ToSingle(bytes,0);
                    textValue.Text = fTmp.ToString();
                    break;
                case 8: // string
                    string sTmp = "";
                    for(int i=0;i<lLen;i++)
                    {
                        // Each byte becomes the char with the same code, from 0 to 255, with no
                        // length check and no stop at a zero byte; "48 69" shows "Hi".
                        sTmp += (char)byData[i];
                    }
                    textValue.Text = sTmp;
                    break;
                case 9: // time
                    if(lLen<8)
                    {
                        textValue.Text = MainDialog.Translate("Id_Msg_TooLessData");
                        break;
                    }
                    // Needs eight bytes, taken from the start of the selection. The first four,
                    // read big-endian, are added as a count of seconds to 1900-01-01 00:00:00, so
                    // 00 01 51 80 (86400) gives 1900-01-02.
                    UInt32 u32Days = Convert.ToUInt32(Convert.ToUInt32(byData[0])*256*256*256 + 
                                                     Convert.ToUInt32(byData[1])*256*256     + 
                                                     Convert.ToUInt32(byData[2])*256         + 
                                                     Convert.ToUInt32(byData[3]));
                    UInt32 u32msec = Convert.ToUInt32(Convert.ToUInt32(byData[4])*256*256*256 + 
                                                     Convert.ToUInt32(byData[5])*256*256     + 
                                                     Convert.ToUInt32(byData[6])*256         + 
                                                     Convert.ToUInt32(byData[7]));
                    System.DateTime dt0 = new DateTime(1900,1,1,0,0,0);
                    dt0 = dt0.AddSeconds(Convert.ToDouble(u32Days));

                    // Bytes 4 to 7 are taken as a fraction of UInt32.MaxValue and scaled to
                    // between 0 and 1000 milliseconds, so 80 00 00 00 adds about 500 ms.
                    double dFrac = Convert.ToDouble(u32msec)/Convert.ToDouble(UInt32.MaxValue);
                    dFrac *= 1000.0;
                    // Any exception from AddMilliseconds is swallowed, and the whole-second time
                    // is kept.
                    try
                    {
                        dt0 = dt0.AddMilliseconds(dFrac);
                    }
                    catch
                    {
                    }
                    // The date is written in the current culture's default format, and the
                    // milliseconds are appended as three digits; a Millisecond of 5 gives ".005".
                    textValue.Text = String.Format("{0}.{1:D3}",dt0.ToString(),dt0.Millisecond);
                    break;
            }
        }
        /***********************************************************************************/
        #endregion
    }
}

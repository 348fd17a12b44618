/*
 * Asks the user to pick a parameter format and a time-stamp format for one telegram's addresses,
 * then packs both choices into the single byte m_byInfo. The caller must set m_data, and may set
 * m_parent, before the dialog is shown. When it is shown, the dialog picks an icon from the
 * fieldbus type, builds the address label from m_data and fills both combo boxes. OK encodes the
 * two selections into m_byInfo and closes; Cancel closes without writing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using jalreLin;

namespace velvaRix
{
    public partial class AddConnectionInfo : DialogTranslationBase
    {
        #region member variables

        /// <summary>
        /// Used only to reach the main dialog's fieldbus type for the icon. If it is null, the icon
        /// is left unchanged.
        /// </summary>
        public Telegram m_parent;
        /// <summary>
        /// Must be non-null before the dialog is shown, because the Shown handler dereferences it
        /// without a check.
        /// </summary>
        public TelegramData_FF_DLL m_data;
        /// <summary>
        /// Result byte: bits 5-7 hold the parameter format, bits 0-1 hold the time-stamp format,
        /// and bits 3-4 are set on every OK.
        /// </summary>
        public Byte m_byInfo;

        #endregion

        #region constructor / destructor

        public AddConnectionInfo()
        {
            InitializeComponent();

            // labelAddress and the two combo boxes are not added here. Their text is set in the
            // Shown handler from translated ids instead.
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(labelParameter);
            m_lstDlgObjects.Add(labelTimeStamp);
            m_lstDlgObjects.Add(buttonOk);
            m_lstDlgObjects.Add(buttonCancel);

            // Runs after the list is filled, so every registered object is already in it.
            OnLanguageChanged();
        }
        #endregion

        private void AddConnectionInfo_Shown(object sender, EventArgs e)
        {
            // Fieldbus types not matched by any branch also keep the current icon.
            if (m_parent != null && m_parent.m_mainDialog != null)
            {
                if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                {
                    this.Icon = MainDialog.m_icoDPMon;
                }
                else if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                {
                    this.Icon = MainDialog.m_icoDPMonRep;
                }
                else if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                {
                    this.Icon = MainDialog.m_icoPbMaster;
                }
                else if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                }
                else if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                    m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                }
                else if (m_parent.m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                }
            }

            // The label starts with the translated text. The destination address is appended next
            // with a trailing ", ", then source address 1, then source address 2 in parentheses.
            this.labelAddress.Text = MainDialog.Translate("Id_AddConnectionInfo_Text");
            if (m_data.m_byDAddr != null)
            {
                // A 1-byte address {5} gives "5, " and a 2-byte address {3,7} gives "3.7, ". In a
                // 4-byte address the first two bytes are combined high byte first, so {1,2,10,20}
                // gives 1*256+2 = 258, that is "258.10.20, ". Any other length appends nothing.
                switch (m_data.m_byDAddr.Length)
                {
                    case 1:
                        this.labelAddress.Text += String.Format("{0}, ", m_data.m_byDAddr[0]);
                        break;
                    case 2:
                        this.labelAddress.Text += String.Format("{0}.{1}, ", m_data.m_byDAddr[0], m_data.m_byDAddr[1]);
                        break;
                    case 4:
                        this.labelAddress.Text += String.Format("{0}.{1}.{2}, ", (m_data.m_byDAddr[0] * 256 + m_data.m_byDAddr[1]), m_data.m_byDAddr[2], m_data.m_byDAddr[3]);
                        break;
                }
            }
            if (m_data.m_bySAddr1 != null)
            {
                switch (m_data.m_bySAddr1.Length)
                {
                    case 1:
                        this.labelAddress.Text += String.Format("{0} ", m_data.m_bySAddr1[0]);
                        break;
                    case 2:
                        this.labelAddress.Text += String.Format("{0}.{1} ", m_data.m_bySAddr1[0], m_data.m_bySAddr1[1]);
                        break;
                    case 4:
                        this.labelAddress.Text += String.Format("{0}.{1}.{2} ", (m_data.m_bySAddr1[0] * 256 + m_data.m_bySAddr1[1]), m_data.m_bySAddr1[2], m_data.m_bySAddr1[3]);
                        break;
                }
            }
            if (m_data.m_bySAddr2 != null)
            {
                // The parentheses are added whenever the array is non-null, so an unmatched length
                // yields "()".
                this.labelAddress.Text += "(";
                switch (m_data.m_bySAddr2.Length)
                {
                    case 1:
                        this.labelAddress.Text += String.Format("{0} ", m_data.m_bySAddr2[0]);
                        break;
                    case 2:
                        this.labelAddress.Text += String.Format("{0}.{1} ", m_data.m_bySAddr2[0], m_data.m_bySAddr2[1]);
                        break;
                    case 4:
                        this.labelAddress.Text += String.Format("{0}.{1}.{2} ", (m_data.m_bySAddr2[0] * 256 + m_data.m_bySAddr2[1]), m_data.m_bySAddr2[2], m_data.m_bySAddr2[3]);
                        break;
                }
                this.labelAddress.Text += ")";
            }

            // The item order must match the index cases in buttonOk_Click, because reordering the
            // items changes which bits are written.
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_A"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_B"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_C"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_D"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_E"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_F"));
            comboParameter.Items.Add(MainDialog.Translate("Id_ParameterFormat_G"));
            // Starting at index 0 means OK always sees a valid selection in both combo boxes.
            comboParameter.SelectedIndex = 0;

            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampFormat_J"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampFormat_K"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampFormat_L"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampFormat_M"));
            comboTimeStamp.SelectedIndex = 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The parameter bits are assigned, not ORed, so any value left from an earlier OK is
            // discarded first. Example: index 2 gives 0x40, timestamp index 3 ORs in 0x03 to make
            // 0x43, and the final step makes it 0x5B.
            switch (comboParameter.SelectedIndex)
            {
                case 0: // Prog.A/Scan.A
                    m_byInfo = 0x00;
                    break;
                case 1: // Prog.B/Scan.B
                    m_byInfo = 0x20;
                    break;
                case 2: // Prog.C/Scan.C
                    m_byInfo = 0x40;
                    break;
                case 3: // Prog.D/Scan.D
                    m_byInfo = 0x80;
                    break;
                case 4: // Event.A
                    m_byInfo = 0xA0;
                    break;
                case 5: // Event.B
                    m_byInfo = 0xC0;
                    break;
                case 6: // Event.C
                    m_byInfo = 0xE0;
                    break;
            }
            // ORs the time-stamp code into the two low bits left clear by the parameter values.
            switch (comboTimeStamp.SelectedIndex)
            {
                case 0: // 'None'
                    m_byInfo |= 0x00;
                    break;
                case 1: // 'Day units'
                    m_byInfo |= 0x01;
                    break;
                case 2: // 'Daytime'
                    m_byInfo |= 0x02;
                    break;
                case 3: // 'Seconds'
                    m_byInfo |= 0x03;
                    break;
            }

            // Forces bits 3 and 4 on. The largest possible result is 0xE0|0x03|0x18 = 0xFB, so the
            // conversion to byte cannot overflow.
            m_byInfo = Convert.ToByte(m_byInfo | Convert.ToByte(0x18));
            Close();
        }

        /// <summary>
        /// Leaves m_byInfo untouched, so it keeps whatever value it held before.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

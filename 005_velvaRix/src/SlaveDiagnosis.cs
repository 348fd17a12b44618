/*
 * Decodes one PROFIBUS slave's diagnosis telegram held in m_byData and shows it in a dialog with
 * two pages: status flags, master address and ident number on the standard page, and one text line
 * per extended diagnosis block on the other. The owner sets m_byData, and may set m_mainDialog,
 * before showing the form. The Shown handler decodes the standard bytes first, because the ident
 * number they yield selects the GSD file that the device- and channel-related blocks take their
 * texts from. Texts parsed from that file are kept in fields for later blocks. A parse failure
 * shows a red message that a one-shot timer hides again.
 */
using GSD_PARSERLib;
using ISOBJECTMODELLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace velvaRix
{
    public partial class SlaveDiagnosis : DialogTranslationBase
    {
        /// <summary>
        /// May stay null; then the default icon is kept and no GSD texts are looked up, so only
        /// built-in and "unknown" texts appear.
        /// </summary>
        public MainDialog   m_mainDialog;   // Reference to main dialog

        /// <summary>
        /// Raw diagnosis bytes, decoded from index 0. They must be set, non-null, before the form
        /// is shown, since the Shown handler reads Length straight away.
        /// </summary>
        public byte[]       m_byData;
        public byte         m_byAddress;

        /// <summary>
        /// One-shot timer that hides labelError. It is created in the Shown handler with no due
        /// time, armed by Change when a GSD error is shown, and disposed when the form closes.
        /// </summary>
        private System.Threading.Timer  m_tClearError;
        /// <summary>
        /// Set before the channel texts are read from the GSD file, so that file is read for them
        /// at most once per dialog, even when reading fails.
        /// </summary>
        private bool                    m_bChannelDiagSearched;
        /// <summary>
        /// Ident number from bytes 4 and 5, used as the key into the main dialog's GSD database;
        /// stays 0 when m_byData is shorter than 6 bytes.
        /// </summary>
        private ushort                  m_wIdentNumber;

        /// <summary>
        /// Maps a bit number, counted from the first byte after a device block's header, to the
        /// text given for it under Unit_Diag_Bit.
        /// </summary>
        private Dictionary<UInt32, string> m_dicUnitDiagBitStrings = new Dictionary<UInt32, string>();
        /// <summary>
        /// Keyed by the 2-bit I/O field (0 to 3) of a channel block; every possible value has a
        /// key, so the lookup in ShowChannelRelatedDiag cannot miss.
        /// </summary>
        private Dictionary<Byte, string>   m_dicChannelIOStrings = new Dictionary<byte, string>();
        /// <summary>
        /// Keyed by the 3-bit channel type field (0 to 7); like the other channel tables it covers
        /// every value the field can take.
        /// </summary>
        private Dictionary<Byte, string>   m_dicChannelTypeStrings = new Dictionary<byte, string>();
        /// <summary>
        /// Keyed by the 5-bit error type field (0 to 31). The built-in texts may be replaced by GSD
        /// texts in GetChannelDiagStrings.
        /// </summary>
        private Dictionary<Byte, string>   m_dicChannelErrorSrtings = new Dictionary<byte, string>();

        /// <summary>
        /// Bit ranges read from Unit_Diag_Area, each with its own table from range value to text.
        /// </summary>
        private List<UnitDiagArea> m_lstUnitDiagAreaStrings = new List<UnitDiagArea>();

        /// <summary>
        /// Delay in milliseconds before a shown GSD error message is hidden again.
        /// </summary>
        private uint    m_dwClearErrorTime = 5000;

        public SlaveDiagnosis()
        {
            InitializeComponent();

            // The form, both tab pages and the close button go into m_lstDlgObjects, which the
            // base class declares, before OnLanguageChanged is called.
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(tabPageStandard);
            m_lstDlgObjects.Add(tabPageExtended);

            m_lstDlgObjects.Add(buttonClose);

            OnLanguageChanged();

            // Texts for the I/O field of a channel block; 0 gets no text.
            m_dicChannelIOStrings.Add(0, "");
            m_dicChannelIOStrings.Add(1, "input");
            m_dicChannelIOStrings.Add(2, "output");
            m_dicChannelIOStrings.Add(3, "input/output");

            // Texts for the channel type field; 0 and 7 get no text.
            m_dicChannelTypeStrings.Add(0, "");
            m_dicChannelTypeStrings.Add(1, "bit");
            m_dicChannelTypeStrings.Add(2, "2 bit");
            m_dicChannelTypeStrings.Add(3, "4 bit");
            m_dicChannelTypeStrings.Add(4, "byte");
            m_dicChannelTypeStrings.Add(5, "word");
            m_dicChannelTypeStrings.Add(6, "2 words");
            m_dicChannelTypeStrings.Add(7, "");

            // Built-in error texts for 0 to 9; GetChannelDiagStrings can overwrite any of the 32
            // keys with texts from the GSD file.
            m_dicChannelErrorSrtings.Add(0, "");
            m_dicChannelErrorSrtings.Add(1, "short circuit");
            m_dicChannelErrorSrtings.Add(2, "undervoltage");
            m_dicChannelErrorSrtings.Add(3, "overvoltage");
            m_dicChannelErrorSrtings.Add(4, "overload");
            m_dicChannelErrorSrtings.Add(5, "overtemperature");
            m_dicChannelErrorSrtings.Add(6, "line break");
            m_dicChannelErrorSrtings.Add(7, "upper limit value exceeded");
            m_dicChannelErrorSrtings.Add(8, "lower limit value exceeded");
            m_dicChannelErrorSrtings.Add(9, "error");
            // Fills keys 10 to 31 with empty texts, so every 5-bit error value has an entry.
            // GetChannelDiagStrings only replaces existing keys, so GSD entries numbered 32 or
            // higher are ignored.
            for (Byte byIndex = 10; byIndex < 32; byIndex++ )
            {
                m_dicChannelErrorSrtings.Add(byIndex, "");
            }
        }

        /// <summary>
        /// Sets the icon, builds the list column, decodes both parts of the telegram and then sizes
        /// the column. It runs once, when the form is first shown.
        /// </summary>
        private void SlaveDiagnosis_Shown(object sender, EventArgs e)
        {
            // The icon follows the fieldbus type of the main dialog; types not listed here keep
            // the form's current icon.
            if ( m_mainDialog != null )
            {
                if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP )
                {
                    this.Icon = MainDialog.m_icoDPMon;
                }
                else if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater )
                {
                    this.Icon = MainDialog.m_icoDPMonRep;
                }
                else if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master )
                {
                    this.Icon = MainDialog.m_icoPbMaster;
                }
                else if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1      ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus )
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                }
                else if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2      ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                          m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA )
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                }
                else if ( m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet )
                {
                    this.Icon = MainDialog.m_icoPNMon;
                }
            }

            // Infinite due time and period keep the timer idle until Change arms it for a single
            // run.
            m_tClearError = new System.Threading.Timer( new TimerCallback( ClearError ), null, Timeout.Infinite, Timeout.Infinite );

            // The extended page uses one column, first set almost as wide as the list.
            listViewDiag.Columns.Add(MainDialog.Translate("Id_DiagnosisMessages"));
            listViewDiag.Columns[0].Width = listViewDiag.Width - 20;
            listViewDiag.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Order matters: ShowStandardDiagnosis sets m_wIdentNumber, which
            // ShowExtendedDiagnosis needs to find the GSD file.
            ShowStandardDiagnosis();
            ShowExtendedDiagnosis();

            // Sizes the column to its longest entry but never below its first width. For example,
            // a first width of 415 and content needing 300 sets it back to 415, while content
            // needing 600 keeps 600.
            int iColumnWidth = listViewDiag.Columns[0].Width;
            listViewDiag.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            if ( iColumnWidth > listViewDiag.Columns[0].Width )
            {
                listViewDiag.Columns[0].Width = iColumnWidth;
            }
        }

        /// <summary>
        /// Disposing the timer stops it firing again after the form has closed.
        /// </summary>
        private void SlaveDiagnosis_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ( m_tClearError != null )
            {
                m_tClearError.Dispose();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Delegate used to run ClearError again on the UI thread.
        /// </summary>
        private delegate void ClearErrorDelegate(object state);
        /// <summary>
        /// Timer callback that hides the error text. It runs on a thread-pool thread, so it calls
        /// itself again through Invoke on the form's thread before it touches the label.
        /// </summary>
        private void ClearError(object state)
        {
            if (labelError.InvokeRequired)
            {
                try
                {
                    ClearErrorDelegate d = new ClearErrorDelegate( ClearError );
                    // If the Invoke fails, the error is caught here and written to the trace only
                    // when logging is on.
                    this.Invoke( d, new object[] { state } );
                }
                catch ( Exception ex )
                {
                    if ( MainDialog.m_bLogging )
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
                    }
                }
            }
            else
            {
                labelError.Text = "";
                labelError.Visible = false;
            }
        }

        /// <summary>
        /// Sets the standard page from the first six bytes. Each byte is decoded only if present,
        /// and the method returns as soon as the data ends, leaving the later controls as they
        /// were. An empty array changes nothing.
        /// </summary>
        private void ShowStandardDiagnosis()
        {
            if ( m_byData.Length < 1 )
            {
                return;
            }

            // Byte 0 is read from bit 7 down to bit 0, one checkbox per bit, from Master_Lock to
            // Station_Non_Existent.
            if ((m_byData[0] & 0x80) > 0)
            {
                checkMasterLock.Checked = true;
            }
            else
            {
                checkMasterLock.Checked = false;
            }

            if ((m_byData[0] & 0x40) > 0)
            {
                checkPrmFault.Checked = true;
            }
            else
            {
                checkPrmFault.Checked = false;
            }

            if ((m_byData[0] & 0x20) > 0)
            {
                checkInvalidSlaveResponse.Checked = true;
            }
            else
            {
                checkInvalidSlaveResponse.Checked = false;
            }

            if ((m_byData[0] & 0x10) > 0)
            {
                checkNotSupported.Checked = true;
            }
            else
            {
                checkNotSupported.Checked = false;
            }

            if ((m_byData[0] & 0x08) > 0)
            {
                checkExtDiag.Checked = true;
            }
            else
            {
                checkExtDiag.Checked = false;
            }

            if ((m_byData[0] & 0x04) > 0)
            {
                checkCfgFault.Checked = true;
            }
            else
            {
                checkCfgFault.Checked = false;
            }

            if ((m_byData[0] & 0x02) > 0)
            {
                checkStationNotReady.Checked = true;
            }
            else
            {
                checkStationNotReady.Checked = false;
            }

            if ((m_byData[0] & 0x01) > 0)
            {
                checkStationNonExistent.Checked = true;
            }
            else
            {
                checkStationNonExistent.Checked = false;
            }

            if ( m_byData.Length < 2 )
            {
                return;
            }

            // Byte 1 drives six checkboxes; bits 6 and 2 have no control and are not shown.
            if ((m_byData[1] & 0x80) > 0)
            {
                checkDeactivated.Checked = true;
            }
            else
            {
                checkDeactivated.Checked = false;
            }

            if ((m_byData[1] & 0x20) > 0)
            {
                checkSyncMode.Checked = true;
            }
            else
            {
                checkSyncMode.Checked = false;
            }

            if ((m_byData[1] & 0x10) > 0)
            {
                checkFreezeMode.Checked = true;
            }
            else
            {
                checkFreezeMode.Checked = false;
            }

            if ((m_byData[1] & 0x08) > 0)
            {
                checkWdOn.Checked = true;
            }
            else
            {
                checkWdOn.Checked = false;
            }

            if ((m_byData[1] & 0x02) > 0)
            {
                checkStatDiag.Checked = true;
            }
            else
            {
                checkStatDiag.Checked = false;
            }

            if ((m_byData[1] & 0x01) > 0)
            {
                checkPrmReq.Checked = true;
            }
            else
            {
                checkPrmReq.Checked = false;
            }

            if (m_byData.Length < 3)
            {
                return;
            }

            // Only bit 7 of byte 2 is shown.
            if ((m_byData[2] & 0x80) > 0)
            {
                checkExtDiagOverflow.Checked = true;
            }
            else
            {
                checkExtDiagOverflow.Checked = false;
            }

            if (m_byData.Length < 4)
            {
                return;
            }

            // Byte 3 is shown as a decimal number.
            textMasterAdd.Text = m_byData[3].ToString();

            if (m_byData.Length < 6)
            {
                return;
            }

            // Byte 4 is the high byte and byte 5 the low byte: 0x80 and 0x1D give 0x801D, shown as
            // "0x801D".
            m_wIdentNumber = (UInt16)((m_byData[4] << 8) + m_byData[5]);
            textIdentNumber.Text = string.Format("0x{0:X4}", m_wIdentNumber );
        }

        /// <summary>
        /// Walks the blocks that follow the six standard bytes. If there are fewer than 7 bytes,
        /// nothing follows them, so the extended page is removed from the tab control.
        /// </summary>
        private void ShowExtendedDiagnosis()
        {
            if ( m_byData.Length < 7 )
            {
                tabDiagnosis.Controls.Remove( tabPageExtended );
                return;
            }

            int     iIndex = 6;
            byte    byType;
            byte    byLength;
            // Each block starts with a header byte. Its top two bits give the block type and its
            // low six bits give the block length, header included. For example, header 0x44 gives
            // type 0x40 and length 4, so the next header is read 4 bytes further on.
            while ( m_byData.Length > iIndex )
            {
                byType = (byte)(m_byData[iIndex] & 0xC0);
                byLength = (byte)(m_byData[iIndex] & 0x3F);
                // Channel blocks, type 0x80, always take 3 bytes, whatever their low six bits say.
                if ( byType == 0x80 )
                {
                    byLength = 3;
                }

                // A length of 0 would never move iIndex on, and a block that runs past the end of
                // the data cannot be copied whole, so either case ends the walk.
                if ( ( byLength == 0 ) || ( m_byData.Length < iIndex + byLength ) )
                {
                    return;
                }

                byte[] byData = new byte[byLength];
                Array.Copy( m_byData, iIndex, byData, 0, byLength );

                // A blank line separates each block from the entries before it. It is also added
                // before a block of type 0xC0, which has no case below and adds no text.
                if ( listViewDiag.Items.Count > 0 )
                {
                    listViewDiag.Items.Add("");
                }

                switch ( byType )
                {
                    case 0x00:
                    {
                        ShowDeviceRelatedDiag( byData );
                        break;
                    }
                    case 0x40:
                    {
                        ShowIdentifierRelatedDiag( byData );
                        break;
                    }
                    case 0x80:
                    {
                        ShowChannelRelatedDiag( byData );
                        break;
                    }
                }
                iIndex += byLength;
            }
        }

        /// <summary>
        /// Lists the set bits of a device block, with byData[0] as its header. If the slave's ident
        /// number is in the GSD database, it first loads the bit and area texts. A load failure
        /// switches to the extended page and shows the error for a while. The bits are still listed
        /// with whatever texts were loaded.
        /// </summary>
        private void ShowDeviceRelatedDiag( byte[] byData )
        {
            if ( m_mainDialog != null && m_mainDialog.m_dicGsdDatabase.ContainsKey( m_wIdentNumber ) )
            {
                bool bOK = GetUnitDiagBitStrings();
                bool bArea = GetUnitDiagAreaStrings();
                if ( !bOK || !bArea )
                {
                    tabDiagnosis.SelectedTab = tabPageExtended;
                    labelError.Text = string.Format("{0}", string.Format(
                        MainDialog.Translate("Id_ErrorParsingGsd"), m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath));

                    labelError.Visible = true;
                    labelError.BringToFront();

                    m_tClearError.Change( m_dwClearErrorTime, Timeout.Infinite );
                }
            }

            // Bits are numbered from bit 0 of the first byte after the header, so byData {0x03,
            // 0x00, 0x04} has only bit 10 set (byte index 1, bit 2). A set bit that has its own
            // text shows that text. A set bit that lies inside a known area is left to the area
            // pass below. Any other set bit is reported as unknown.
            for ( byte byIndex = 0; byIndex < byData.Length - 1; byIndex++ )
            {
                for ( byte bit = 0; bit < 8; bit++ )
                {
                    if ( ( byData[1 + byIndex] & ( 1 << bit ) ) > 0 )
                    {
                        if ( m_dicUnitDiagBitStrings.ContainsKey( (UInt32)(byIndex * 8 + bit) ) )
                        {
                            listViewDiag.Items.Add( m_dicUnitDiagBitStrings[(UInt32)(byIndex * 8 + bit)] );
                        }
                        else
                        {
                            bool bContained = false;
                            foreach ( UnitDiagArea item in m_lstUnitDiagAreaStrings )
                            {
                                if ( byIndex * 8 + bit >= item.m_wFirstBit && byIndex * 8 + bit <= item.m_wLastBit )
                                {
                                    bContained = true;
                                    break;
                                }
                            }
                            if ( !bContained )
                            {
                                listViewDiag.Items.Add( string.Format(
                                    MainDialog.Translate("Id_UnknownDeviceDiagBit"), byIndex * 8 + bit ));
                            }
                        }
                    }
                }
            }

            // An area is decoded only if its last bit lies inside the block's payload of (Length -
            // 1) * 8 bits. Every area that fits adds a line, even when all its bits are clear.
            // First_Bit is the least significant bit of the value. For area 8 to 10 and byData
            // {0x03, 0x00, 0x06}, bits 9 and 10 are set, so the value is 2 + 4 = 6, which is then
            // looked up.
            foreach ( UnitDiagArea item in m_lstUnitDiagAreaStrings )
            {
                if ( item.m_wLastBit < ( byData.Length - 1 ) * 8 )
                {
                    UInt16 wValue = 0;
                    for( UInt16 i = item.m_wFirstBit; i <= item.m_wLastBit; i++ )
                    {
                        byte byIndex = (byte)(i / 8);
                        byte bit = (byte)(i - byIndex * 8);
                        if ( ( byData[1 + byIndex] & ( 1 << bit )) > 0 )
                        {
                            wValue += (UInt16)(1 << (i - item.m_wFirstBit));
                        }
                    }

                    // A value with no text in the area's table is shown with the range and the raw
                    // value.
                    if ( item.m_dicDiagStrings.ContainsKey( wValue ) )
                    {
                        listViewDiag.Items.Add( item.m_dicDiagStrings[wValue] );
                    }
                    else
                    {
                        listViewDiag.Items.Add( string.Format(
                            MainDialog.Translate("Id_UnknownDiagAreaValue"), item.m_wFirstBit, item.m_wLastBit, wValue ));
                    }
                }
            }
        }

        /// <summary>
        /// Reports each set bit of an identifier block's payload by its number, counted as in
        /// ShowDeviceRelatedDiag. For example, byData {0x42, 0x05} gives two lines, for 0 and 2.
        /// </summary>
        private void ShowIdentifierRelatedDiag( byte[] byData )
        {
            for (byte byIndex = 0; byIndex < byData.Length - 1; byIndex++)
            {
                for (byte bit = 0; bit < 8; bit++)
                {
                    if ((byData[1 + byIndex] & (1 << bit)) > 0)
                    {
                        listViewDiag.Items.Add(string.Format(
                            MainDialog.Translate("Id_IdentifierByteHasDiagnosis"), byIndex * 8 + bit));
                    }
                }
            }
        }

        /// <summary>
        /// Shows a 3-byte channel block. The GSD error texts are loaded first if the ident number
        /// is known, and a failure is shown as in ShowDeviceRelatedDiag.
        /// </summary>
        private void ShowChannelRelatedDiag( byte[] byData )
        {
            if ( m_mainDialog != null && m_mainDialog.m_dicGsdDatabase.ContainsKey( m_wIdentNumber ) )
            {
                bool bOK = GetChannelDiagStrings( );
                if ( !bOK )
                {
                    tabDiagnosis.SelectedTab = tabPageExtended;
                    labelError.Text = string.Format("{0}", string.Format(
                        MainDialog.Translate("Id_ErrorParsingGsd"), m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath));

                    labelError.Visible = true;
                    labelError.BringToFront();

                    m_tClearError.Change( m_dwClearErrorTime, Timeout.Infinite );
                }
            }

            // Header bits 5 to 0 hold the identifier number. Byte 1 holds I/O in bits 7 and 6 and
            // the channel in bits 5 to 0. Byte 2 holds the type in bits 7 to 5 and the error in
            // bits 4 to 0. For example, {0x82, 0x45, 0x21} gives identifier 2, channel 5, "input",
            // "bit" and "short circuit".
            byte byIndNumber = (byte)(byData[0] & 0x3F);
            byte byIo = (byte)((byData[1] & 0xC0) >> 6);
            byte byChannelNumber = (byte)(byData[1] & 0x3F);
            byte byChannelType = (byte)((byData[2] & 0xE0) >> 5);
            byte byChannelErrorType = (byte)(byData[2] & 0x1F);

            listViewDiag.Items.Add( string.Format(
                MainDialog.Translate("Id_ChannelIdentifierNumber"), byIndNumber ));

            listViewDiag.Items.Add(string.Format(
                MainDialog.Translate("Id_ChannelType"),
                byChannelNumber, m_dicChannelIOStrings[byIo], m_dicChannelTypeStrings[byChannelType], m_dicChannelErrorSrtings[byChannelErrorType]));
        }

        /// <summary>
        /// Fills m_dicUnitDiagBitStrings from the Unit_Diag_Bit parameters of the slave's GSD file.
        /// It returns false only when the file cannot be parsed or no model is returned. A missing
        /// object or parameter list means the file defines no bit texts and still counts as
        /// success.
        /// </summary>
        private bool GetUnitDiagBitStrings()
        {
            // Texts already loaded are reused. An empty table makes the next device block parse
            // the file again.
            if ( m_dicUnitDiagBitStrings.Count > 0 )
            {
                return true;
            }

            GSD2OMClass gsd = new GSD2OMClass();

            try
            {
                gsd.ParseFile( m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath );
            }
            catch (Exception ex)
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when parsing GSD file {0}: {1}",
                        m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath, ex.Message ));
                }
                return false;
            }

            ISOBJECTMODELLib.ISModelObject omModel = null;
            object obj = null;
            try
            {
                gsd.GetModel( ref obj );
                omModel = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting GSD model: {0}",
                        ex.Message ));
                }
                return false;
            }

            if ( omModel == null )
            {
                return false;
            }

            ISModelObject omUnitDiag = null;
            try
            {
                // A failure here is only logged; omUnitDiag stays null and the method returns true
                // below.
                omModel.Object( "Unit_Diag_Bit", ref obj );
                omUnitDiag = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch (Exception ex)
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting object \"Unit_Diag_Bit\": {0}",
                        ex.Message ));
                }
            }

            if ( omUnitDiag == null )
            {
                return true;
            }

            ParamCollection omCol = null;
            try
            {
                omUnitDiag.ParameterColl( ref omCol );
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Unit_Diag_Bit\" parameter collection: {0}",
                        ex.Message ));
                }
            }

            if ( omCol == null )
            {
                return true;
            }

            // Each parameter's name is the bit number and its value is the text. A name that is
            // not a number, or a second entry for the same bit (Add throws on duplicates), is
            // logged and skipped, and the loop goes on.
            for ( int iParam = 0; iParam < omCol.Count; iParam++ )
            {
                try
                {
                    ISParameter omParam = (ISParameter)omCol.Item( iParam );
                    if ( omParam != null )
                    {
                        UInt32 dwDiagAreaBit = Convert.ToUInt32( omParam.Name );
                        m_dicUnitDiagBitStrings.Add( dwDiagAreaBit, (string)omParam.Value );
                    }
                }
                catch ( Exception ex )
                {
                    if ( MainDialog.m_bLogging )
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Unit_Diag_Bit/x\" parameters: {0}",
                            ex.Message ));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fills m_lstUnitDiagAreaStrings from the child objects of Unit_Diag_Area. It fails only
        /// on parse or model errors, like GetUnitDiagBitStrings. An area is kept only if it has
        /// First_Bit and Last_Bit with First_Bit not above Last_Bit, and a Value object.
        /// </summary>
        private bool GetUnitDiagAreaStrings()
        {
            // Areas already loaded are reused; an empty list causes a new parse on the next device
            // block.
            if ( m_lstUnitDiagAreaStrings.Count > 0 )
            {
                return true;
            }

            GSD2OMClass gsd = new GSD2OMClass();

            try
            {
                gsd.ParseFile( m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath );
            }
            catch (Exception ex)
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when parsing GSD file {0}: {1}",
                        m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath, ex.Message ));
                }
                return false;
            }

            ISOBJECTMODELLib.ISModelObject omModel = null;
            object obj = null;
            try
            {
                gsd.GetModel( ref obj );
                omModel = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting GSD model: {0}",
                        ex.Message ));
                }
                return false;
            }

            if ( omModel == null )
            {
                return false;
            }

            ISModelObject omUnitDiag = null;
            try
            {
                omModel.Object( "Unit_Diag_Area", ref obj );
                omUnitDiag = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting object \"Unit_Diag_Area\": {0}",
                        ex.Message ));
                }
            }

            if ( omUnitDiag == null )
            {
                return true;
            }

            ObjectCollection omCol = null;
            try
            {
                omUnitDiag.ObjectColl( ref omCol );
            }
            catch (Exception ex)
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting object collection \"Unit_Diag_Area/x\": {0}",
                        ex.Message ));
                }
            }

            if ( omCol == null )
            {
                return true;
            }

            // Each child object is one area; errors in one area are logged and the next area is
            // tried.
            for ( int iParam = 0; iParam < omCol.Count; iParam++ )
            {
                ISModelObject omArea = null;
                try
                {
                    omArea = (ISModelObject)omCol.Item( iParam );
                }
                catch ( Exception ex )
                {
                    if ( MainDialog.m_bLogging )
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Unit_Diag_Area/x\" object: {0}",
                            ex.Message ));
                    }
                }

                ISParameter omFirstBit = null;
                try
                {
                    omArea.Parameter( "First_Bit", ref obj );
                    omFirstBit = (ISParameter)obj;
                }
                catch ( Exception ex )
                {
                    if ( MainDialog.m_bLogging )
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    error when getting parameter \"Unit_Diag_Area/x/First_Bit\": {0}",
                            ex.Message ));
                    }
                }
                if ( omFirstBit != null )
                {
                    ISParameter omLastBit = null;
                    try
                    {
                        omArea.Parameter( "Last_Bit", ref obj );
                        omLastBit = (ISParameter)obj;
                    }
                    catch (Exception ex)
                    {
                        if ( MainDialog.m_bLogging )
                        {
                            Trace.WriteLine(string.Format("isFieldDiag:    error when getting parameter \"Unit_Diag_Area/x/Last_Bit\": {0}",
                                ex.Message ));
                        }
                    }
                    // Areas whose range runs backwards are skipped.
                    if ( omLastBit != null && (UInt16)omFirstBit.Value <= (UInt16)omLastBit.Value )
                    {
                        ISModelObject omValue = null;
                        try
                        {
                            omArea.Object( "Value", ref obj );
                            omValue = (ISModelObject)obj;
                        }
                        catch (Exception ex)
                        {
                            if ( MainDialog.m_bLogging )
                            {
                                Trace.WriteLine(string.Format("isFieldDiag:    error when getting object \"Unit_Diag_Area/x/Value\": {0}",
                                    ex.Message ));
                            }
                        }
                        if ( omValue != null )
                        {
                            ParamCollection omParamCol = null;
                            try
                            {
                                omValue.ParameterColl( ref omParamCol );
                            }
                            catch (Exception ex)
                            {
                                if ( MainDialog.m_bLogging )
                                {
                                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Unit_Diag_Area/x/Value\" parameter collection: {0}",
                                        ex.Message ));
                                }
                            }

                            // A Value object without a parameter list ends the scan with success;
                            // areas added before it are kept and later areas are not read.
                            if ( omParamCol == null )
                            {
                                return true;
                            }

                            UnitDiagArea item = new UnitDiagArea((UInt16)omFirstBit.Value, (UInt16)omLastBit.Value);
                            m_lstUnitDiagAreaStrings.Add( item );

                            // Each parameter's name is a range value and its value is the text.
                            // For duplicate values the first text is kept.
                            for ( int iValue = 0; iValue < omParamCol.Count; iValue++ )
                            {
                                try
                                {
                                    ISParameter omParam = (ISParameter)omParamCol.Item( iValue );
                                    if ( omParam != null )
                                    {
                                        UInt16 wAreaValue = Convert.ToUInt16( omParam.Name );
                                        if ( !item.m_dicDiagStrings.ContainsKey( wAreaValue ) )
                                        {
                                            item.m_dicDiagStrings.Add( wAreaValue, (string)omParam.Value );
                                        }
                                    }
                                }
                                catch ( Exception ex )
                                {
                                    if ( MainDialog.m_bLogging )
                                    {
                                        Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Unit_Diag_Area/x/Value/x\" parameters: {0}",
                                            ex.Message ));
                                    }
                                }
                            }

                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Overwrites built-in channel error texts with texts from the Channel_Diag parameters of
        /// the GSD file. The result follows the same rules as GetUnitDiagBitStrings.
        /// </summary>
        private bool GetChannelDiagStrings()
        {
            // Once a search has been tried, later calls return true at once, even if that attempt
            // failed, so a failure is shown only for the first channel block.
            if ( m_bChannelDiagSearched )
            {
                return true;
            }

            m_bChannelDiagSearched = true;

            GSD2OMClass gsd = new GSD2OMClass();

            try
            {
                gsd.ParseFile( m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath );
            }
            catch (Exception ex)
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when parsing GSD file {0}: {1}",
                        m_mainDialog.m_dicGsdDatabase[m_wIdentNumber].m_sFilePath, ex.Message ));
                }
                return false;
            }

            ISOBJECTMODELLib.ISModelObject omModel = null;
            object obj = null;
            try
            {
                gsd.GetModel( ref obj );
                omModel = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting GSD model: {0}",
                        ex.Message ));
                }
                return false;
            }

            if ( omModel == null )
            {
                return false;
            }

            ISModelObject omChannelDiag = null;
            try
            {
                omModel.Object( "Channel_Diag", ref obj );
                omChannelDiag = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting object \"Channel_Diag\": {0}",
                        ex.Message ));
                }
            }

            if ( omChannelDiag == null )
            {
                return true;
            }

            ParamCollection omCol = null;
            try
            {
                omChannelDiag.ParameterColl( ref omCol );
            }
            catch ( Exception ex )
            {
                if ( MainDialog.m_bLogging )
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Channel_Diag\" parameter collection: {0}",
                        ex.Message ));
                }
            }

            if ( omCol == null )
            {
                return true;
            }

            for ( int iParam = 0; iParam < omCol.Count; iParam++ )
            {
                try
                {
                    ISParameter omParam = (ISParameter)omCol.Item( iParam );
                    if ( omParam != null )
                    {
                        // Only names that are numbers from 0 to 31 replace an entry. Other numbers
                        // up to 255 are ignored, and names that are not numbers or are above 255
                        // throw and are logged below.
                        byte byBit = Convert.ToByte( omParam.Name );
                        if ( m_dicChannelErrorSrtings.ContainsKey( byBit ) )
                        {
                            m_dicChannelErrorSrtings[byBit] = (string)omParam.Value;
                        }
                    }
                }
                catch ( Exception ex )
                {
                    if ( MainDialog.m_bLogging )
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    error when getting \"Channel_Diag/x\" parameters: {0}",
                            ex.Message ));
                    }
                }
            }

            return true;
        }
    }
}

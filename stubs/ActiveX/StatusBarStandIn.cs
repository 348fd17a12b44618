// Stand-in for the status bar ActiveX control of isFdtStatusBar4lib (IisFdtStatusBar2Ctrl): a
// plain control that shows, as text, the fields switched on and the state last given to each
// item. It may be called from any thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using isFdtStatusBar4lib;
using isFdtTemplate4lib;

namespace Stubs
{
    public class StatusBarStandIn : Control, IisFdtStatusBar2Ctrl
    {
        private readonly SortedDictionary<uint, uint> m_itemStates = new SortedDictionary<uint, uint>();
        private volatile bool m_bDiagnosis = true;
        private volatile bool m_bUserRole = true;
        private volatile bool m_bProgress = true;

        public StatusBarStandIn()
        {
            Changed();
        }

        public void SetItemState(uint dwEntryId, uint dwState)
        {
            lock (m_itemStates)
            {
                m_itemStates[dwEntryId] = dwState;
            }
            Changed();
        }

        /// <summary>
        /// The control has no texts of its own, so there is nothing the handler has to translate.
        /// </summary>
        public bool TranslateControl(object pUnkTranslationHandler)
        {
            return pUnkTranslationHandler != null;
        }

        public bool bIsDiagnosisActivated
        {
            get { return m_bDiagnosis; }
            set { m_bDiagnosis = value; Changed(); }
        }

        public bool bIsUserRoleActivated
        {
            get { return m_bUserRole; }
            set { m_bUserRole = value; Changed(); }
        }

        public bool bIsProgressActivated
        {
            get { return m_bProgress; }
            set { m_bProgress = value; Changed(); }
        }

        public void AddItemState(uint dwEntryId, uint dwState, ulong dwIcon, string bsMessage, string bsToolTip)
        {
            throw new NotSupportedException();
        }

        public void InsertSBItem(uint dwEntryId, byte ucPos)
        {
            throw new NotSupportedException();
        }

        public void RemoveItemState(uint dwEntryId, uint dwState)
        {
            throw new NotSupportedException();
        }

        public void SetItemProgress(uint dwEntryId, uint dwState, ushort wProgress)
        {
            throw new NotSupportedException();
        }

        public void SetItemProperties(uint dwEntryId, ushort wType, ushort wTextLen, ushort wIconWidth)
        {
            throw new NotSupportedException();
        }

        public void UpdateItemEntry(uint dwEntryId, uint dwState, string bsMessage, string bsToolTip)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Text holds what is shown; it is set on the thread that owns the window.
        /// </summary>
        private void Changed()
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(Changed));
                    return;
                }
            }
            catch (InvalidOperationException)
            {
                // the window is going away
                return;
            }
            StringBuilder sb = new StringBuilder();
            if (m_bDiagnosis) sb.Append("Diagnosis   ");
            if (m_bUserRole) sb.Append("User role   ");
            if (m_bProgress) sb.Append("Progress   ");
            lock (m_itemStates)
            {
                foreach (KeyValuePair<uint, uint> item in m_itemStates)
                {
                    sb.AppendFormat("{0}: {1}   ", Enum.GetName(typeof(tagEnumStatusBarItems), (int)item.Key) ?? item.Key.ToString(), item.Value);
                }
            }
            Text = sb.ToString();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}

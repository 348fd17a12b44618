// Stand-in for the display ActiveX controls of isFdtDisplay4lib: the two bar displays keep the
// properties they are given and show their caption and text in the colours and font set; the grid
// and list view controls are plain panels, and the property grid shows the identifier of the
// parameter it is given.
using System.Drawing;
using System.Windows.Forms;
using isFdtDisplay4lib;

namespace Stubs
{
    public class BarDisplayStandIn : Control, IVertBarDisplay
    {
        private stdole.IFontDisp m_font;
        private string m_sCaption = "";
        private bool m_bEnabled = true;

        /// <summary>
        /// The colours, font and enabled state are the control's own, so they are never taken from
        /// the host, which asks this control for them.
        /// </summary>
        public BarDisplayStandIn()
        {
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Font = DefaultFont;
            BorderVisible = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        uint IBarDisplay.BackColor
        {
            get { return (uint)ColorTranslator.ToOle(BackColor); }
            set { BackColor = ColorTranslator.FromOle((int)value); }
        }

        uint IBarDisplay.ForeColor
        {
            get { return (uint)ColorTranslator.ToOle(ForeColor); }
            set { ForeColor = ColorTranslator.FromOle((int)value); }
        }

        stdole.IFontDisp IBarDisplay.Font
        {
            get { return m_font ?? new AxHostStandIn.OleObject(Font); }
            set
            {
                m_font = value;
                Font = (value as AxHostStandIn.OleObject)?.m_value as Font ?? DefaultFont;
            }
        }

        bool IVertBarDisplay.Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; Enabled = value; }
        }

        public string Caption
        {
            get { return m_sCaption; }
            set { m_sCaption = value ?? ""; Invalidate(); }
        }

        public uint BorderColor { get; set; }
        public int BorderStyle { get; set; }
        public bool BorderVisible { get; set; }
        public short Appearance { get; set; }
        public int BackStyle { get; set; }
        public int BorderWidth { get; set; }
        public int DrawMode { get; set; }
        public int DrawStyle { get; set; }
        public int DrawWidth { get; set; }
        public uint FillColor { get; set; }
        public int FillStyle { get; set; }
        public int MousePointer { get; set; }
        public stdole.IPictureDisp MouseIcon { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public bool Valid { get; set; }

        public int Window
        {
            get { return unchecked((int)(long)Handle); }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            TextRenderer.DrawText(e.Graphics, m_sCaption, Font, rc, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, Text, Font, rc, ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            if (BorderVisible)
            {
                using (Pen pen = new Pen(ColorTranslator.FromOle((int)BorderColor)))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, rc.Width - 1, rc.Height - 1);
                }
            }
        }
    }

    public class DisplayPanelStandIn : Panel, IisFdtParamGridCtrl, IisFdtParamListView
    {
    }

    public class ParamPropGridStandIn : Label, IisFdtParamPropGridCtrl
    {
        public void DisplayParamProperties(object vIdentifier, object pUnk)
        {
            Text = System.Convert.ToString(vIdentifier);
        }

        public void ClearDisplay()
        {
            Text = "";
        }
    }
}

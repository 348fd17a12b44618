/*
 * Draws a radio button whose top-left corner is covered, after the standard rendering, by a
 * 16-by-16 yellow square with a blue border and a centred X while checked. The brush behind the
 * pen is static, so every instance shares it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace velvaRix
{
    public class MyRadioButton: RadioButton 
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        static Brush bluebrush = new SolidBrush(Color.Blue);
        private Font font = new Font("Arial", 8.0f);
        private Brush backgroundbrush = new SolidBrush(Color.Yellow);
        private Pen bluepen = new Pen(bluebrush);
        private StringFormat strFormat = new StringFormat();
        #endregion // Variables

        #region Constructor

        public MyRadioButton()
        {
            InitializeComponent();
        }

        #endregion // Constructor

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base control paints first, so the square drawn afterwards covers its default
            // glyph.
            base.OnPaint(pevent);
            FlatStyle = FlatStyle.Flat ;
            Graphics g = pevent.Graphics;
            // Centring on both axes puts the X in the middle of the 16-pixel square.
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            RectangleF mSize;
            // The square is anchored at the control origin, so a partial
            // repaint leaves it in place.
            mSize = new RectangleF(0, 0, 16, 16);
            g.FillRectangle(backgroundbrush, mSize);
            if (Checked)
            {
                g.DrawString("X", font, bluebrush, mSize, strFormat);
            }

            else
            {
                g.DrawString("", font, bluebrush, mSize, strFormat);
            }
            // The 1 is subtracted because an outline of width 16 would reach pixel 16; width 15
            // keeps the border on pixels 0 to 15, inside the fill.
            g.DrawRectangle(bluepen, mSize.X, mSize.Y, mSize.Width - 1, mSize.Height - 1);
        }


        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

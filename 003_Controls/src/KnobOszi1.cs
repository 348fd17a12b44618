/*
 * Implements a round selector knob that turns in equal steps, one step for each entry of a list of
 * labelled points. The list is painted as labels around the knob, and optional unit marks or texts
 * sit at fixed angles. Mouse clicks, the mouse wheel and the arrow and page keys all set the
 * private Value angle. Value snaps the angle to the start of a sector, stores the matching index,
 * raises SelectedIndexChanged and repaints. OnPaint then rotates the knob image by that angle.
 * Pointer movement only changes which sector is outlined while the control has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    [Serializable]
    [DefaultEvent("SelectedIndexChanged")]
    public class KnobOszi1 : UserControl
    {
        /// <summary>
        /// Knob angle in degrees, kept in the range 0 to under 360 by the Value setter.
        /// </summary>
        float mValue = 0;
        /// <summary>
        /// Distance from the centre at which labels start, always 0.3 of the control width; also
        /// sets the knob image size in OnPaint.
        /// </summary>
        float radius = 0;
        int mSelectedIndex = 0;

        OsziKnopPoint[] mValueList = null;

        OsziKnopUnit[] mUnits = null;
        Color mColor1 = SystemColors.ControlDark;
        Color mColor2 = SystemColors.ControlLightLight;
        Color mColor3 = SystemColors.ControlLight;
        float mBallWidth = 16;
        /// <summary>
        /// Sector under the mouse pointer, set in OnMouseMove; OnPaint outlines it only while the
        /// control has focus.
        /// </summary>
        int mHighlightIndex = 0;

        public KnobOszi1()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ContainerControl, true);

            InitializeComponent();

            // With the 100 by 100 size set in InitializeComponent this gives 30.
            radius = (float)Width * 0.3f;
        }


        public event EventHandler SelectedIndexChanged;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KnobOszi1
            // 
            this.DoubleBuffered = true;
            this.Name = "KnobOszi1";
            this.Size = new System.Drawing.Size(100, 100);
            this.Load += new System.EventHandler(this.Knob_Load);
            this.Resize += new System.EventHandler(this.Knob_Resize);
            this.ResumeLayout(false);

        }

        public int SelectedIndex
        {
            set
            {
                if (mValueList != null)
                {
                    // Value snaps and raises the event first; the next line then stores the given
                    // index itself. With eight entries and index 9, Value wraps 405 to 45 degrees,
                    // but SelectedIndex still returns 9.
                    Value = (360f / mValueList.Length) * value;
                    Invalidate();
                }
                mSelectedIndex = value;
            }
            get
            {
                return mSelectedIndex;
            }
        }

        /// <summary>
        /// Each entry becomes one equal sector of the full turn, so a list of length L gives steps
        /// of 360/L degrees.
        /// </summary>
        public OsziKnopPoint[] ValueList
        {
            set
            {
                mValueList = value;
                Invalidate();
            }
            get
            {
                return mValueList;
            }
        }

        public OsziKnopUnit[] Units
        {
            set
            {
                mUnits = value;
                Invalidate();
            }
            get
            {
                return mUnits;
            }
        }

        /// <summary>
        /// Wraps by one turn only, then snaps down to the start of a sector. Eight entries and 100
        /// degrees give index 2 and 90 degrees. Exactly 360 wraps to 0 and gives index 0.
        /// SelectedIndexChanged fires on every set, even when the index is unchanged.
        /// </summary>
        float Value
        {
            get
            {
                return mValue;
            }
            set
            {
                int selInd = 0;

                if (value >= 360)
                    value -= 360;
                if (value < 0)
                    value += 360;

                if (mValueList != null)
                {
                    selInd = (int)(value / (360f / mValueList.Length));
                    mValue = (360f / mValueList.Length) * selInd;
                }
                else
                    mValue = value;

                // Without a list, the index stays 0 while the angle is kept unsnapped.
                mSelectedIndex = selInd;
                // Keeps the index within the list if float rounding in the division reaches the
                // list length.
                if (mValueList != null && mSelectedIndex >= mValueList.Length)
                    mSelectedIndex = mValueList.Length - 1;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, new EventArgs());

                Invalidate();
            }
        }

        private void Knob_Resize(object sender, EventArgs e)
        {
            // The radius is taken from the width before squaring. Setting Width raises Resize
            // again when it changes, so the second pass recomputes the radius from the final
            // width. A 200 by 100 control ends as 100 by 100 with radius 30.
            radius = (float)Width * 0.3f;
            Width = Height;
            Invalidate();
        }

        public Color ColorDark
        {
            set
            {
                mColor1 = value;
            }
            get
            {
                return mColor1;
            }
        }

        public Color ColorLightLight
        {
            set
            {
                mColor2 = value;
            }
            get
            {
                return mColor2;
            }
        }

        public Color ColorLight
        {
            set
            {
                mColor3 = value;
            }
            get
            {
                return mColor3;
            }
        }

        public float BallWidth
        {
            set
            {
                mBallWidth = value;
            }
            get
            {
                return mBallWidth;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

            float rad = radius;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Moves the origin to the centre so every rotation below turns about the middle of the
            // control.
            e.Graphics.TranslateTransform(Width / 2 - 1, Height / 2 - 1);
            // Square box for the knob image, 2.6 times the radius on each side; radius 30 gives a
            // 78 pixel square centred on the origin.
            RectangleF r = new RectangleF(
                -rad * 1.3f,
                -rad * 1.3f,
                2.6f * rad,
                2.6f * rad);

            e.Graphics.FillEllipse(Brushes.LightGray, -this.Width / 2, -this.Height / 2, this.Width, this.Height);

            // Sollwerttabelle malen

            if (mValueList != null)
            {
                // This half-sector turn lies outside any container, so it also stays in effect for
                // the unit marks and the knob image drawn later.
                e.Graphics.RotateTransform(360f / ValueList.Length / 2f);
                for (int i = 0; i < mValueList.Length; i++)
                {

                    System.Drawing.Drawing2D.GraphicsContainer gci = e.Graphics.BeginContainer();

                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    float angle = (360f / ValueList.Length);

                    // GDI+ turns clockwise because y points down, the same sense in which the
                    // mouse handlers measure angles.
                    e.Graphics.RotateTransform(angle * i);

                    if (mHighlightIndex == i && Focused)
                        e.Graphics.DrawPie(Pens.Black, new Rectangle(-this.Width / 2, -this.Height / 2, this.Width, this.Height), -angle / 2, angle);

                    // Text starts at the radius on the rotated x axis, centred vertically on that
                    // axis.
                    e.Graphics.DrawString(mValueList[i].Value, this.Font, new SolidBrush(mValueList[i].TextColor), radius, -(this.Font.GetHeight() / 2));

                    // Ending the container undoes this label's rotation so the next label rotates
                    // from the same base.
                    e.Graphics.EndContainer(gci);
                }
            }


            if (mUnits != null)
            {
                for (int i = 0; i < mUnits.Length; i++)
                {

                    System.Drawing.Drawing2D.GraphicsContainer gci = e.Graphics.BeginContainer();

                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    float angle = (float)(mUnits[i].Angle);
                    e.Graphics.RotateTransform(angle);

                    // A unit with an empty text is drawn as a 2 pixel line from the centre along
                    // the diagonal of its rotated frame; otherwise its text is written vertically
                    // just outside the label ring.
                    if (string.IsNullOrEmpty(mUnits[i].Value))
                        e.Graphics.DrawLine(new Pen(Brushes.Black, 2), (float)(0), (float)(0), this.Width * 0.35f, this.Width * 0.35f);
                    else
                        e.Graphics.DrawString(mUnits[i].Value, this.Font, new SolidBrush(mUnits[i].TextColor), radius + this.Font.GetHeight(), -(this.Font.GetHeight() / 2), new StringFormat(StringFormatFlags.DirectionVertical));

                    e.Graphics.EndContainer(gci);
                }
            }

            System.Drawing.Drawing2D.GraphicsContainer gc = e.Graphics.BeginContainer();

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Image turns by the snapped angle, so it always rests at the start of a sector.
            e.Graphics.RotateTransform((float)(Value));
            e.Graphics.DrawImage(Properties.Resources.Knob1, r);

            e.Graphics.EndContainer(gc);

            base.OnPaint(e);
        }
        
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ValueList != null)
            {
                if (e.Delta > 0)
                {
                    // Only the sign of Delta matters, and each notch moves one sector. With eight
                    // entries, from 90 degrees up adds 45.75, which snaps to 135; down subtracts
                    // 44.375, giving 45.625, which snaps to 45.
                    Value += 366f / ValueList.Length;
                }
                else
                    Value -= 355f / ValueList.Length;
            }
            base.OnMouseWheel(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Koordinaten relativ zum Mittelpunkt
                int x = e.X - Width / 2;
                int y = e.Y - Height / 2;

                float angle;

                // Atan2 on screen coordinates gives a clockwise angle from the 3 o'clock
                // direction; the factor converts radians to degrees. A click straight below the
                // centre gives 90.
                angle = (float)(Math.Atan2(y, x) * 57.29577951308232);
                if (angle < 0)
                    angle += 360;

                // The snapped angle is the start of the sector that holds the click, so a click
                // anywhere inside a sector selects that sector.
                Value = angle;
                Invalidate();
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Koordinaten relativ zum Mittelpunkt
            int x = e.X - Width / 2;
            int y = e.Y - Height / 2;

            float angle;

            angle = (float)(Math.Atan2(y, x) * 57.29577951308232);

            if (angle < 0)
                angle += 360;
            if (angle > 360)
                angle -= 360;
            if (angle < 0)
                angle += 360;

            // Same sector division as the Value setter, so the outline follows the sector a click
            // would select.
            if (mValueList != null)
                mHighlightIndex = (int)(angle / (360f / mValueList.Length));
            // Repaints on every pointer move, also when the highlighted sector stays the same.
            Invalidate();
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Tests a ring around the centre, measured on squared distances. Comparing with a quarter
        /// of the squared radius means half the radius, so with radius 30 the test is true between
        /// 15 and 30 pixels from the centre.
        /// </summary>
        bool InDragArea(int x, int y)
        {
            x -= Width / 2;
            // Width is used for both axes, which matches the centre because Knob_Resize keeps the
            // control square.
            y -= Width / 2;

            float dist = x * x + y * y;
            float rad = radius * radius;

            return dist < rad && dist > rad / 4.0f;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ValueList == null)
                return;
            switch (e.KeyCode)
            {
                // Right, Up and PageUp move one sector forward; Left, Down and PageDown move one
                // back, wrapping once past 0 or 360.
                case Keys.Right:
                    Value += (360f / ValueList.Length);
                    break;
                case Keys.Left:
                    Value -= (360f / ValueList.Length);
                    break;
                case Keys.Up:
                case Keys.PageUp:
                    Value += (360f / ValueList.Length);
                    break;
                case Keys.Down:
                case Keys.PageDown:
                    Value -= (360f / ValueList.Length);
                    break;
                default:
                    // Other keys return before Handled is set, so they are left to normal
                    // processing.
                    return;
            }
            e.Handled = true;
        }

        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            // Arrow keys are otherwise taken for focus navigation; passing them to key event
            // processing lets OnKeyDown receive them.
            if (k == Keys.Left || k == Keys.Right ||
                k == Keys.Up || k == Keys.Down)

                return ProcessKeyEventArgs(ref m);
            else
                return base.ProcessCmdKey(ref m, k);
        }
        private void Knob_Load(object sender, EventArgs e)
        {
            // Squares the control and sets the radius once the control is loaded, using the size
            // it received from its container.
            Knob_Resize(this, new EventArgs());
        }

        protected override void OnEnter(EventArgs e)
        {
            // Repaints because the sector outline is drawn only while the control is focused.
            Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// Entry of the knob's value list. The knob itself reads only Value as label text and
    /// TextColor. Constructors without a text colour use black, and those without divider and
    /// length use 0 and 10000000.
    /// </summary>
    public struct OsziKnopPoint
    {
        public string Value;
        public System.Drawing.Color BackColor;
        public Color TextColor;
        public float FloatValue;

        public byte Divider;
        public uint Length;
        public string Unit;

        public OsziKnopPoint(string value, Color backColor, float fvalue, string unit)
        {
            Value = value;
            BackColor = backColor;
            TextColor = Color.Black;
            FloatValue = fvalue;
            Divider = 0;
            Length = 10000000;
            Unit = unit;
        }
        public OsziKnopPoint(string value, Color backColor, float fvalue, byte sampleRateDivider, uint numOfSamples, string unit)
        {
            Value = value;
            BackColor = backColor;
            TextColor = Color.Black;
            FloatValue = fvalue;
            Divider = sampleRateDivider;
            Length = numOfSamples;
            Unit = unit;
        }

        public OsziKnopPoint(string value, Color backColor, Color textColor, float fvalue, byte divider, uint length, string unit)
        {
            Value = value;
            BackColor = backColor;
            TextColor = textColor;
            FloatValue = fvalue;
            Divider = divider;
            Length = length;
            Unit = unit;
        }

        public OsziKnopPoint(string value, Color backColor, Color textColor, float fvalue, string unit)
        {
            Value = value;
            BackColor = backColor;
            TextColor = textColor;
            FloatValue = fvalue;
            Divider = 0;
            Length = 10000000;
            Unit = unit;
        }
    }

    /// <summary>
    /// Fixed mark drawn at Angle degrees, clockwise from the 3 o'clock direction, plus the list's
    /// half-sector offset; an empty Value draws a tick line instead of text.
    /// </summary>
    [Serializable]
    public class OsziKnopUnit
    {
        public string Value;
        public System.Drawing.Color TextColor;
        public float Angle;

        public OsziKnopUnit(string value, Color textColor, float angle)
        {
            Value = value;
            Angle = angle;
            TextColor = textColor;
        }
    }
}

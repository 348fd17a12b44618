/*
 * Turns a square control into a rotary knob that reports movement as relative steps rather than as
 * an absolute value. Clicks in the grip ring, left-button drags, the wheel, the arrow and page
 * keys and the two small buttons all change the angle held in mOldAngle. Each of them also raises
 * ValueIncrement or ValueDecrement with a step size, and subscribers add up the steps themselves.
 * OnPaint reads only mOldAngle and radius, and Knob_Resize keeps radius in line with the width.
 * The direction is signalled by which event fires, while ValueChangedEventArg.Difference carries
 * the size of the step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// Makes ValueIncrement the event the designer wires up when the control is double-clicked.
    /// </summary>
    [DefaultEvent("ValueIncrement")]
    public class KnobDriver : UserControl
    {

        private Panel panel1;
        private Button btnRight;
        private Button btnLeft;

        /// <summary>
        /// Backs only the private Value property; the knob's rotation is stored in mOldAngle, not
        /// here.
        /// </summary>
        int mValue = 0;
        /// <summary>
        /// Step used by clicks, drags, the Left and Right keys and the buttons; it is also the
        /// number of degrees the knob turns per key or button step.
        /// </summary>
        int mSmallChanged = 1;
        /// <summary>
        /// Step carried by wheel events and by the Up, Down, PageUp and PageDown keys.
        /// </summary>
        int mLargeChanged = 5;
        /// <summary>
        /// Half the control width, set in the constructor and on every resize; it also bounds the
        /// grip ring tested in InDragArea.
        /// </summary>
        float radius = 0;
        Color mColor1 = SystemColors.ControlDark;
        Color mColor2 = SystemColors.ControlLightLight;
        Color mColor3 = SystemColors.ControlLight;
        float mBallWidth = 16;

        /// <summary>
        /// Knob angle in radians, anticlockwise from the positive x axis as on a maths diagram.
        /// Pointer input sets it within [0, 2π), but key, wheel and button steps add to it without
        /// wrapping, so it can run past either end.
        /// </summary>
        double mOldAngle = 0.0;

        public KnobDriver()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            mSmallChanged = 1;
            // The large step starts at 1 here, replacing the field initializer's 5, until
            // LargeChanged is set.
            mLargeChanged = 1;

            InitializeComponent();

            // Width is still the designer size at this point, so radius starts at 50 for the
            // 100-pixel default.
            radius = (float)Width * 0.5f;
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRight);
            this.panel1.Controls.Add(this.btnLeft);
            this.panel1.Location = new System.Drawing.Point(30, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 25);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // btnRight
            // 
            this.btnRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRight.Location = new System.Drawing.Point(20, 0);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(20, 25);
            this.btnRight.TabIndex = 0;
            this.btnRight.Text = ">";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(20, 25);
            this.btnLeft.TabIndex = 0;
            this.btnLeft.Text = "<";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // KnobDriver
            // 
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackgroundImage = global::Controls.Properties.Resources.Knob4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "KnobDriver";
            this.Size = new System.Drawing.Size(100, 100);
            this.Load += new System.EventHandler(this.Knob_Load);
            this.Resize += new System.EventHandler(this.Knob_Resize);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public event ValueChangedEvent ValueIncrement;
        public event ValueChangedEvent ValueDecrement;

        public int SmallChanged
        {
            set
            {
                mSmallChanged = value;
            }
            get
            {
                return mSmallChanged;
            }
        }

        public int LargeChanged
        {
            set
            {
                mLargeChanged = value;
            }
            get
            {
                return mLargeChanged;
            }
        }

        /// <summary>
        /// Private; writing it only stores mValue and repaints.
        /// </summary>
        int Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Keeps the control square by copying Width into Height, then sizes the hidden button
        /// panel and centres it on the face. With width 100 the radius is 50, and the 25-pixel-high
        /// panel gets width sqrt(2500 − 625) ≈ 43.
        /// </summary>
        private void Knob_Resize(object sender, EventArgs e)
        {
            Height = Width;
            radius = (float)Width * 0.5f;

            panel1.Width = (int)Math.Sqrt(radius * radius - panel1.Height * panel1.Height);
            panel1.Top = Height / 2 - panel1.Height / 2;
            panel1.Left = Width / 2 - panel1.Width / 2;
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

        /// <summary>
        /// Draws the knob bitmap scaled to a square of side 2·radius, centred on the control and
        /// rotated to match mOldAngle. GDI+ rotates clockwise in degrees on screen, so the radian
        /// angle is converted (×360/2π) and negated; mOldAngle = π/2 turns the image 90°
        /// anticlockwise. EndContainer drops the rotation again before base.OnPaint raises Paint,
        /// but the centring translation stays.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            float rad = radius;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            e.Graphics.TranslateTransform(Width / 2, Height / 2);
            RectangleF r = new RectangleF(
                -rad,
                -rad,
                2.0f * rad,
                2.0f * rad);

            System.Drawing.Drawing2D.GraphicsContainer gc = e.Graphics.BeginContainer();

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            e.Graphics.RotateTransform((float)(-mOldAngle * 360.0 / Math.PI / 2.0));
            e.Graphics.DrawImage(Properties.Resources.Knob3, r);

            e.Graphics.EndContainer(gc);

            base.OnPaint(e);
        }

        /// <summary>
        /// Returns a BallWidth-sized square centred on the point at distance radius_ball and angle
        /// mOldAngle from the centre. The sine is negated because screen y grows downward, and the
        /// corner is truncated to whole pixels. BallWidth 16, radius_ball 30 and angle 0 give (22,
        /// −8, 16, 16).
        /// </summary>
        private RectangleF MarkRect(float radius_ball)
        {
            float half = BallWidth / 2;
            return new RectangleF((float)(int)(Math.Cos(
                mOldAngle) * radius_ball - half),
                (float)(int)(-Math.Sin(mOldAngle) * radius_ball - half),
                2 * half, 2 * half);
        }

        /// <summary>
        /// The angle moves by mSmallChanged degrees per unit of Delta, so a 120-unit notch with
        /// step 1 turns the drawing 120°. The raised event carries mLargeChanged whatever the size
        /// of the notch. Only the sign of Delta picks the event, and a zero Delta counts as a
        /// decrement.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            mOldAngle += (Math.PI / 180.0) * (mSmallChanged * e.Delta);
            if (e.Delta > 0)
            {
                if (ValueIncrement != null)
                    ValueIncrement(this, new ValueChangedEventArg(mLargeChanged));
            }
            else
            {
                if (ValueDecrement != null)
                    ValueDecrement(this, new ValueChangedEventArg(mLargeChanged));
            }
            Invalidate();
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Acts only on left clicks inside the grip ring. The pointer angle becomes the new knob
        /// angle, and the event's direction comes from the shorter way round from the old angle.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (InDragArea(e.X, e.Y))
                {
                    // Klick im Anfass-Ring

                    // Koordinaten relativ zum Mittelpunkt
                    int x = e.X - Width / 2;
                    // The control is kept square, so Width / 2 is also the vertical centre.
                    int y = e.Y - Width / 2;

                    double angle;
                    // Screen y grows downward, so the sign of Atan2 is flipped to get an
                    // anticlockwise angle in [0, 2π). A point straight above the centre gives π/2;
                    // one straight below gives 2π − π/2 = 3π/2.
                    if (y > 0)
                        angle = (2.0 * Math.PI) - Math.Atan2(y, x);
                    else
                        angle = -Math.Atan2(y, x);

                    // IEEERemainder folds the difference into [−π, π], so crossing zero is counted
                    // the short way. Old 6.2 and new 0.1 give −6.1, which folds to about +0.18: an
                    // anticlockwise move, hence an increment. Equal angles raise no event.
                    double diff = Math.IEEERemainder(angle - mOldAngle, 2.0 * Math.PI);
                    if (diff > 0)
                    {
                        if (ValueIncrement != null)
                            ValueIncrement(this, new ValueChangedEventArg(mSmallChanged));
                    }
                    else if (diff < 0)
                    {
                        if (ValueDecrement != null)
                            ValueDecrement(this, new ValueChangedEventArg(mSmallChanged));
                    }
                    mOldAngle = angle;
                    Invalidate();
                }
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Uses the same angle logic as a click, but any position counts while the left button is
        /// held. Each mouse-move message therefore raises at most one small step, however far the
        /// pointer travelled.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Koordinaten relativ zum Mittelpunkt
                int x = e.X - Width / 2;
                int y = e.Y - Width / 2;

                double angle;

                if (y > 0)
                    angle = (2.0 * Math.PI) - Math.Atan2(y, x);
                else
                    angle = -Math.Atan2(y, x);

                double diff = Math.IEEERemainder(angle - mOldAngle, 2.0 * Math.PI);
                if (diff > 0)
                {
                    if (ValueIncrement != null)
                    {
                        ValueIncrement(this, new ValueChangedEventArg(mSmallChanged));
                    }
                }
                else if (diff < 0)
                {
                    if (ValueDecrement != null)
                        ValueDecrement(this, new ValueChangedEventArg(mSmallChanged)); ;
                }

                mOldAngle = angle;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// True when the point lies between radius/2 and radius from the centre, compared as
        /// squared distances. With radius 50 that is a ring from 25 to 50 pixels, which leaves out
        /// the centre disc and the corners.
        /// </summary>
        bool InDragArea(int x, int y)
        {
            x -= Width / 2;
            y -= Width / 2;

            float dist = x * x + y * y;
            float rad = radius * radius;
            return dist < rad && dist > rad / 4.0f;
        }

        /// <summary>
        /// Right and Left step by the small amount, and Up/PageUp and Down/PageDown by the large
        /// one; each turns the knob that many degrees. Other keys only repaint and are left
        /// unhandled.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Right:
                    mOldAngle += (Math.PI / 180.0) * mSmallChanged;
                    if (ValueIncrement != null) ValueIncrement(this, new ValueChangedEventArg(mSmallChanged));
                    break;
                case Keys.Left:
                    mOldAngle -= (Math.PI / 180.0) * mSmallChanged;
                    if (ValueDecrement != null) ValueDecrement(this, new ValueChangedEventArg(mSmallChanged));
                    break;
                case Keys.Up:
                case Keys.PageUp:
                    mOldAngle += (Math.PI / 180.0) * mLargeChanged;
                    if (ValueIncrement != null) ValueIncrement(this, new ValueChangedEventArg(mLargeChanged));
                    break;
                case Keys.Down:
                case Keys.PageDown:
                    mOldAngle -= (Math.PI / 180.0) * mLargeChanged;
                    if (ValueDecrement != null) ValueDecrement(this, new ValueChangedEventArg(mLargeChanged));
                    break;
                default:
                    Invalidate();
                    return;
            }
            e.Handled = true;
            Invalidate();

        }

        /// <summary>
        /// Arrow keys would otherwise be taken for focus navigation before they reach OnKeyDown;
        /// ProcessKeyEventArgs delivers them as key events instead. PageUp and PageDown arrive by
        /// the normal path.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            if (k == Keys.Left || k == Keys.Right ||
                k == Keys.Up || k == Keys.Down)

                return ProcessKeyEventArgs(ref m);
            else
                return base.ProcessCmdKey(ref m, k);
        }

        /// <summary>
        /// Runs the resize logic once on load so that radius and the panel layout match the final
        /// size.
        /// </summary>
        private void Knob_Load(object sender, EventArgs e)
        {
            Knob_Resize(this, new EventArgs());
        }

        /// <summary>
        /// The left button takes half the panel, and the right button fills the rest through its
        /// Fill docking.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            btnLeft.Width = panel1.Width / 2;
        }

        /// <summary>
        /// Works like the Right key: it raises one small step first, then turns the knob
        /// mSmallChanged degrees anticlockwise.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            if (ValueIncrement != null)
                ValueIncrement(this, new ValueChangedEventArg(mSmallChanged));

            mOldAngle += (Math.PI / 180.0) * mSmallChanged;
            Invalidate();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (ValueDecrement != null)
                ValueDecrement(this, new ValueChangedEventArg(mSmallChanged));

            mOldAngle -= (Math.PI / 180.0) * mSmallChanged;
            Invalidate();
        }

        /// <summary>
        /// Repaints whenever focus leaves or enters.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            Invalidate();
            base.OnEnter(e);
        }

    }

    /// <summary>
    /// Payload for the knob events: Difference is the step size passed in, and the event that
    /// carries it gives the direction.
    /// </summary>
    public class ValueChangedEventArg : EventArgs
    {
        int mDiff;

        public ValueChangedEventArg(int diff)
        {
            mDiff = diff;
        }

        public int Difference
        {
            get { return mDiff; }
        }
    }
}

/*
 * Draws a waveform control that shows either decoded fieldbus telegrams or a compressed view of
 * the raw sample buffer with a draggable zoom rectangle. OnPaint fills the background and then
 * picks the view from DrawZoomWindow. The decode path reads the Points array and hands it to the
 * DP, PA or FF renderer, chosen by the fieldbus type set through SetFieldBus. The zoom path reads
 * the first PointArrayCount bytes of PointArray. The mouse handlers move the zoom rectangle in
 * pixel space and report its position in sample units through OnPositionChanged, while font and
 * resize handlers keep the font no taller than a quarter of the control.
 */
using System;

using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using jalreLin;


namespace isOsziControl
{
    public class GraphControl2 : UserControl
    {
        /// <summary>
        /// Looks up localized UI text, such as the message shown when decoding is not possible.
        /// </summary>
        System.Resources.ResourceManager mRM = new System.Resources.ResourceManager("isOsziControl.TranslationResources", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Selects which renderer DrawDecodeView calls; SetFieldBus is the only place that changes
        /// it.
        /// </summary>
        eFieldbusType mFieldbusType = eFieldbusType.Profibus_DP;

        /// <summary>
        /// Fixed 1 MiB sample buffer; only the first PointArrayCount entries are drawn by the zoom
        /// view, so the caller keeps PointArrayCount no larger than the array length.
        /// </summary>
        public byte[] PointArray = new byte[1048576];
        /// <summary>
        /// Decoded telegrams for the decode view; null shows the "not possible" text instead of any
        /// telegram.
        /// </summary>
        internal DecodeTelegram[] Points;

        Pen mLineColorPen = new Pen(Color.White, 1);
        SolidBrush mTextColorBursh = new SolidBrush(Color.White);
        SolidBrush mErrorColorBursh = new SolidBrush(Color.Red);
        SolidBrush mWarningColorBursh = new SolidBrush(Color.Yellow);
        /// <summary>
        /// Together with mWarningColorBursh, this replaces the normal colours for telegrams with
        /// wrong polarity or DP decode errors.
        /// </summary>
        Pen mWarningLineColorPen = new Pen(Color.Yellow, 1);

        bool mDrawZoomWindow = false;
        Rectangle mZoomRectangle = new Rectangle();
        Color mZoomRectangleColor = Color.Red;

        Pen mGridLineColorPen = Pens.Yellow;
        Pen mTriggerPen = Pens.Cyan;
        float mTriggerPosition = 0;
        Brush mBackColorBrush = Brushes.Black;

        /// <summary>
        /// Zoom rectangle in client pixel coordinates; it is rebuilt from mZoomRectangle on each
        /// zoom paint unless a drag is in progress.
        /// </summary>
        RectangleF mDragRect = RectangleF.Empty;
        /// <summary>
        /// Distance from the rectangle's top-left corner to the mouse at the moment the drag began,
        /// so the rectangle keeps its grip point while it moves.
        /// </summary>
        SizeF mDragOffset = SizeF.Empty;
        /// <summary>
        /// True from a mouse-down inside mDragRect until the next mouse-down or mouse-up.
        /// </summary>
        bool draged;
        public int PointArrayCount;

        /// <summary>
        /// Raised on each mouse move during a drag, with the rectangle's left edge in samples and
        /// its vertical centre as an offset around the mid-level.
        /// </summary>
        public EventHandler<PositionChangedArgs> OnPositionChanged;

        public GraphControl2()
        {
            // Resizing does not invalidate the whole control by itself; the control is redrawn
            // only when it is invalidated, for example by mouse moves.
            this.SetStyle(ControlStyles.ResizeRedraw, false);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);

            this.Bounds = new Rectangle(1, 1, 1, 1);

            mLineColorPen = new Pen(Color.White, 1);

            mLineColorPen.Brush = Brushes.White;
            mTextColorBursh = new SolidBrush(Color.White);

            this.DoubleBuffered = true;

            // Must run before the Font assignment below: it hooks FontChanged, so the 8.25 pt font
            // already passes through the height cap.
            InitializeComponent();

            Font = new Font(Font.FontFamily, 8.25f);
        }

        public Brush BackColorBrush
        {
            set
            {
                mBackColorBrush = value;
            }
            get
            {
                return mBackColorBrush;
            }
        }
        
        public Color GridLineColor
        {
            set
            {
                // A new Pen is created for each colour, so a Pen handed out earlier is not
                // changed.
                mGridLineColorPen = new Pen(value);
            }
            get
            {
                return mGridLineColorPen.Color;
            }
        }

        public Color ZoomRectangleColor
        {
            get { return mZoomRectangleColor; }
            set
            {
              mZoomRectangleColor= value;
            }
        }

        public Rectangle ZoomRectangle
        {
            get
            {
                return mZoomRectangle;
            }
            set
            {
                mZoomRectangle = value;
            }
        }

        public bool DrawZoomWindow
        {
            get
            {
                return mDrawZoomWindow;
            }
            set
            {
                mDrawZoomWindow = value;
            }
        }

        public float LineWidth
        {
            get { return mLineColorPen.Width; }
            // Changes the existing pen in place, unlike LineColor, which builds a new pen and
            // carries the current width over to it.
            set { mLineColorPen .Width = value; }
        }

        public Color TextColor
        {
            get { return mTextColorBursh.Color; }
            set { mTextColorBursh = new SolidBrush(value); }
        }

        public Color ErrorColor
        {
            get { return mErrorColorBursh.Color; }
            set { mErrorColorBursh = new SolidBrush(value); }
        }

        public Color LineColor
        {
            set
            {
                mLineColorPen = new Pen(value, mLineColorPen.Width);
            }
            get { return mLineColorPen.Color; }
        }

        public Pen TriggerPen
        {
            get { return mTriggerPen; }
            set { mTriggerPen = value; }
        }

        public float TriggerPosition
        {
            get { return mTriggerPosition; }
            set { mTriggerPosition = value; }
        }

        /// <summary>
        /// Strings are centred in the client area, both horizontally and vertically.
        /// </summary>
        private void DrawDecodeView(PaintEventArgs e)
        {
            StringFormat fm = new StringFormat();
            fm.Alignment = StringAlignment.Center;
            fm.LineAlignment = StringAlignment.Center;
            if (this.Points != null)
            {
                // The message is drawn, yet the fieldbus dispatch below still runs; with no
                // telegrams every renderer loop does nothing.
                if (Points.Length == 0)
                {
                    e.Graphics.DrawString(mRM.GetString("Decoding_not_possible"),
                              Font,
                              mTextColorBursh,
                              ClientRectangle, fm);
                }

                if (mFieldbusType == eFieldbusType.Profibus_DP)
                {
                    DrawDPDecode(e);
                }
                else
                    if (mFieldbusType == eFieldbusType.Profibus_PA)
                    {
                        DrawPADecode(e);
                    }
                    else
                        if (mFieldbusType == eFieldbusType.FoundationFieldbus)
                        {
                            DrawFFDecode(e);
                        }
            }
            else
            {
                // When Points is null the text is drawn only if IsAccessible is true; otherwise
                // the control just shows its background.
                if (IsAccessible)
                    e.Graphics.DrawString(mRM.GetString("Decoding_not_possible"),
                              Font,
                              new SolidBrush(mTextColorBursh.Color),
                              ClientRectangle, fm);
            }

        }

        /// <summary>
        /// Renders PA telegrams in one of two layouts per telegram. The reference width is the size
        /// of "0xDD". If any field that is not UNKNOWN is narrower than that width plus 2 px, the
        /// telegram is drawn as a filled block labelled with its start delimiter. Otherwise each
        /// field gets boundary lines and a label, plus per-bit labels when every field is more than
        /// twice the reference width. Example: with a reference width of 24, a 40 px field clears
        /// fitOneSymbol (24 &gt;= 20), and a known 20 px field sets drawHole (24 &gt; 22).
        /// </summary>
        private void DrawPADecode(PaintEventArgs e)
        {
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            SizeF size = e.Graphics.MeasureString("0xDD", Font);

            int firststart = 0;
            Byte sd = 0;

            foreach (DecodeTelegram tel in Points)
            {
                firststart = 0;
                sd = 0;
                bool drawHole = false;
                bool fitOneSymbol = true;
                // Copies are taken so the warning swap below never alters the shared brush and
                // pen.
                SolidBrush drawBrush = (SolidBrush)mTextColorBursh.Clone();
                Pen drawPen = (Pen)mLineColorPen.Clone();
                if (tel.WrongPolarity)
                {
                    drawPen = (Pen)mWarningLineColorPen.Clone();
                    drawBrush = (SolidBrush)mWarningColorBursh.Clone();
                }

                foreach (PA.PABitListStruct d in tel.PAData)
                {
                    if (size.Width > (d.EndIndex - d.StartIndex) + 2 && d.TelegramInfo != PA.ePATelegramInfo.UNKNOWN)
                        drawHole = true;
                    if (size.Width >= (d.EndIndex - d.StartIndex) / 2)
                        fitOneSymbol = false;
                }

                // Telegrams with zero or one field are skipped entirely.
                if (tel.PAData.Length > 1)
                    for (int i = 0; i < tel.PAData.Length; i++)
                    {
                        PA.PABitListStruct d = tel.PAData[i];
                        if (!drawHole)
                        {
                            if (fitOneSymbol)
                            {
                                for (int u = 0; u < d.Data.Length; u++)
                                {
                                    if (d.Data[u].EndIndex - d.Data[u].StartIndex > size.Width / 2)
                                    {
                                        // Bit symbols sit just above two thirds of the height, and
                                        // each is drawn only if the bit is wider than half the
                                        // reference width.
                                        e.Graphics.DrawString(d.Data[u].ToString(), Font, drawBrush, d.Data[u].StartIndex + (d.Data[u].EndIndex - d.Data[u].StartIndex) / 2 - size.Width / 4, (Height * 0.67f) - size.Height);
                                        
                                    }
                                e.Graphics.DrawLine(drawPen, new PointF(d.Data[u].StartIndex, 0), new PointF(d.Data[u].StartIndex, Height * 0.67f));

                                }
                            }
                            // The field label goes on the bottom text row, centred on the field by
                            // the full reference width.
                            e.Graphics.DrawString(d.ToString(), Font, drawBrush, d.StartIndex + (d.EndIndex - d.StartIndex) / 2 - size.Width / 2, Height - size.Height);
                            e.Graphics.DrawLine(drawPen, new PointF(d.StartIndex, 0), new PointF(d.StartIndex, Height));
                            e.Graphics.DrawLine(drawPen, new PointF(d.EndIndex, 0), new PointF(d.EndIndex, Height));
                        }
                        else
                        {
                            // In block mode the first field fixes the block's left edge, and its
                            // boundary line stops above the bottom text row.
                            if (i == 0)
                            {
                                e.Graphics.DrawLine(drawPen, new PointF(d.StartIndex, 0), new PointF(d.StartIndex, Height - size.Height - 2));
                                firststart = d.StartIndex;
                            }

                            // The third field, if it is DATA, supplies the byte that GetSD turns
                            // into the block label; otherwise the label comes from 0.
                            if (i == 2 && d.TelegramInfo == PA.ePATelegramInfo.DATA)
                                sd = d.Value;

                            if (i == tel.PAData.Length - 1)
                                e.Graphics.DrawLine(mLineColorPen, new PointF(d.EndIndex, 0), new PointF(d.EndIndex, Height - size.Height - 2));

                            // The block is filled only for telegrams with at least four fields. It
                            // runs from the first field's start to the last field's end and covers
                            // the middle half of the area above the text row.
                            if ((i == tel.PAData.Length - 1) && (i >2))
                            {
                                e.Graphics.FillRectangle(drawBrush, firststart, (Height - size.Height - 2) / 4, (d.EndIndex - firststart), (Height - size.Height - 2)/ 2);


                                // The label needs only a quarter of the reference width of room,
                                // and it is shifted left by three eighths of that width to look
                                // centred.
                                if (d.EndIndex - firststart > size.Width / 4)
                                    e.Graphics.DrawString(GetSD(sd), Font, drawBrush, firststart + (d.EndIndex - firststart) / 2 - size.Width * 3 / 8, Height - size.Height);                            



                            }

                        }
                    }
            }

        }

        /// <summary>
        /// Uses the same layout and thresholds as the PA renderer, but reads FFData and labels the
        /// block with GetClassId of the third field's byte.
        /// </summary>
        private void DrawFFDecode(PaintEventArgs e)
        {
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            SizeF size = e.Graphics.MeasureString("0xDD", Font);

            int firststart = 0;
            Byte sd = 0;

            foreach (DecodeTelegram tel in Points)
            {
                firststart = 0;
                sd = 0;
                bool drawHole = false;
                bool fitOneSymbol = true;
                SolidBrush drawBrush = (SolidBrush)mTextColorBursh.Clone();
                Pen drawPen = (Pen)mLineColorPen.Clone();
                if (tel.WrongPolarity)
                {
                    drawPen = (Pen)mWarningLineColorPen.Clone();
                    drawBrush = (SolidBrush)mWarningColorBursh.Clone();
                }

                foreach (PA.FFBitListStruct d in tel.FFData)
                {
                    if (size.Width > (d.EndIndex - d.StartIndex) + 2 && d.TelegramInfo != PA.ePATelegramInfo.UNKNOWN)
                        drawHole = true;
                    if (size.Width >= (d.EndIndex - d.StartIndex) / 2)
                        fitOneSymbol = false;
                }

                if (tel.FFData.Length > 1)
                    for (int i = 0; i < tel.FFData.Length; i++)
                    {
                        PA.FFBitListStruct d = tel.FFData[i];
                        if (!drawHole)
                        {
                            if (fitOneSymbol)
                            {
                                for (int u = 0; u < d.Data.Length; u++)
                                {
                                    if (d.Data[u].EndIndex - d.Data[u].StartIndex > size.Width / 2)
                                    {
                                        e.Graphics.DrawString(d.Data[u].ToString(), Font, drawBrush, d.Data[u].StartIndex + (d.Data[u].EndIndex - d.Data[u].StartIndex) / 2 - size.Width / 4, (Height * 0.67f) - size.Height);

                                    }
                                    e.Graphics.DrawLine(drawPen, new PointF(d.Data[u].StartIndex, 0), new PointF(d.Data[u].StartIndex, Height * 0.67f));

                                }
                            }
                            e.Graphics.DrawString(d.ToString(), Font, drawBrush, d.StartIndex + (d.EndIndex - d.StartIndex) / 2 - size.Width / 2, Height - size.Height);
                            e.Graphics.DrawLine(drawPen, new PointF(d.StartIndex, 0), new PointF(d.StartIndex, Height));
                            e.Graphics.DrawLine(drawPen, new PointF(d.EndIndex, 0), new PointF(d.EndIndex, Height));
                        }
                        else
                        {
                            if (i == 0)
                            {
                                e.Graphics.DrawLine(drawPen, new PointF(d.StartIndex, 0), new PointF(d.StartIndex, Height - size.Height - 2));
                                firststart = d.StartIndex;
                            }

                            // The class byte comes from index 2 only when that field holds DATA;
                            // otherwise GetClassId(0) gives " WK ".
                            if (i == 2 && d.TelegramInfo == PA.ePATelegramInfo.DATA)
                                sd = d.Value;

                            if (i == tel.FFData.Length - 1)
                                e.Graphics.DrawLine(drawPen, new PointF(d.EndIndex, 0), new PointF(d.EndIndex, Height - size.Height - 2));

                            if ((i == tel.FFData.Length - 1) && (i > 2))
                            {
                                e.Graphics.FillRectangle(drawBrush, firststart, (Height - size.Height - 2) / 4, (d.EndIndex - firststart), (Height - size.Height - 2) / 2);


                                if (d.EndIndex - firststart > size.Width / 4)
                                    e.Graphics.DrawString(GetClassId(sd), Font, drawBrush, firststart + (d.EndIndex - firststart) / 2 - size.Width * 3 / 8, Height - size.Height);


                            }

                        }
                    }
            }

        }

        /// <summary>
        /// Draws one DP telegram: boundary lines at its start and end, and a bottom label from
        /// GetSD of its first byte. Any decode error switches to the warning colours, and a
        /// StartFound error turns the label red. Every byte is drawn only if each has room for the
        /// label plus 4 px. Example: a 20 px label with 6 bytes needs a span of more than 144 px.
        /// Otherwise the telegram becomes a filled block over the middle half of the height.
        /// </summary>
        private void DrawTelegram(Graphics g, DecodeTelegram tel)
        {
            SolidBrush B = (SolidBrush)mTextColorBursh.Clone();
            Pen P = (Pen)mLineColorPen.Clone();
            eDPDecodeError err = tel.GetError();
            if (err != 0)
            {
                P = (Pen)mWarningLineColorPen.Clone();
                B = (SolidBrush)mWarningColorBursh.Clone();
            }
            String sd = GetSD(tel.DPData[0].Value);
            SizeF size = g.MeasureString(sd, Font);

            g.DrawLine(P, new PointF(tel.StartIndex, 0), new PointF(tel.StartIndex, Height));
            g.DrawLine(P, new PointF(tel.EndIndex, 0), new PointF(tel.EndIndex, Height));
            if ((tel.EndIndex - tel.StartIndex) >= size.Width)
                g.DrawString(sd, Font, (err & eDPDecodeError.StartFound) > 0 ? mErrorColorBursh : (Brush)B, tel.StartIndex + (tel.EndIndex - tel.StartIndex) / 2 - size.Width / 2, Height - size.Height);

            if ((size.Width + 4) * tel.DPData.Length < (tel.EndIndex - tel.StartIndex))
            {
                // Bytes are drawn from last to first. A FrameError marks only the second-to-last
                // byte red.
                for (int i = tel.DPData.Length - 1; i >= 0; i--)
                {

                    DrawByte(g, tel.DPData[i], P, B, ((err & eDPDecodeError.FrameError) > 0) && (i == tel.DPData.Length - 2));
                }

            }
            else
                g.FillRectangle(B, tel.StartIndex, Height / 4, tel.EndIndex - tel.StartIndex, Height / 2);



        }

        /// <summary>
        /// Bytes that lie wholly left of 0 or right of Width are skipped. The hex label sits two
        /// text rows up and turns red when the byte has its own errors or the telegram flagged it.
        /// The byte span is split evenly across its bits; for example, 110 px over 11 bits gives 10
        /// px per bit.
        /// </summary>
        private void DrawByte(Graphics g, DPDecodeStruct value, Pen linePen, SolidBrush brush, Boolean telegramError)
        {
            if (value.EndIndex < 0 || value.StartIndex > Width)
                return;

            String txt = "0x" + value.Value.ToString("X2");
            SizeF size = g.MeasureString(txt, Font);

            float xStart = value.StartIndex + ((value.EndIndex - value.StartIndex) / 2f) - (size.Width / 2f);

            g.DrawLine(linePen, new PointF(value.StartIndex, 0), new PointF(value.StartIndex, Height - size.Height - 2));

            if ((value.EndIndex - value.StartIndex) > size.Width)
                g.DrawString(txt, Font, ((value.HasErrors() || telegramError) ? mErrorColorBursh : brush), xStart, Height - (size.Height - 2) * 2);

            double bitWidth = ((float)(value.EndIndex - value.StartIndex)) / ((double)(value.Data.Length));

            for (int i = 0; i < value.Data.Length; i++)
            {
                double startBit = value.StartIndex + (bitWidth * i);
                // Index 9 is treated as the parity bit and index 10 as the end bit; either one
                // turns red when its check fails.
                if ((i == 9 && !value.ParityOK()) ||
                    (i == 10 && !value.EndBitOK()))
                    DrawBit(g, value.Data[i], linePen, mErrorColorBursh, startBit, bitWidth, i);
                else
                    DrawBit(g, value.Data[i], linePen, brush, startBit, bitWidth, i);

            }

        }


        /// <summary>
        /// Draws one bit cell. A divider marks the cell's right edge except for index 10, and the
        /// bit value sits three text rows up. The labels SB, PB and EB appear at the top for
        /// indices 0, 9 and 10, but only when the cell is at least as wide as "__" in the current
        /// font.
        /// </summary>
        private void DrawBit(Graphics g, Byte value, Pen linePen, SolidBrush brush, double start, double width, int index)
        {
            String txt = value.ToString();
            SizeF name = g.MeasureString("__", Font);
            SizeF size = g.MeasureString(txt, Font);

            if (index != 10)
                g.DrawLine(linePen, new PointF(Convert.ToSingle(start + width), 0), new PointF(Convert.ToSingle(start + width), Height - ((size.Height - 2) * 3)));

            if (width > size.Width)
                g.DrawString(txt, Font, brush, Convert.ToSingle(start + (width / 2f) - (size.Width / 2)), Height - ((size.Height - 2) * 3));

            if (index == 0 && name.Width <= width)
                g.DrawString("SB", Font, brush, Convert.ToSingle(start + (width / 2) - (size.Width / 2)), 2);
            else if (index == 9 && name.Width <= width)
                g.DrawString("PB", Font, brush, Convert.ToSingle(start + (width / 2) - (size.Width / 2)), 2);

            if (index == 10)
                if (name.Width <= width)
                    g.DrawString("EB", Font, brush, Convert.ToSingle(start + (width / 2) - (size.Width / 2)), 2);

        }

        /// <summary>
        /// DP telegrams are drawn one after another in array order, so later ones paint over
        /// earlier ones where they overlap.
        /// </summary>
        private void DrawDPDecode(PaintEventArgs e)
        {
            foreach (DecodeTelegram tel in Points)
                DrawTelegram(e.Graphics, tel);
        }

        /// <summary>
        /// Compresses the samples into vertical min/max lines, one per pixel column from x = 1,
        /// closing a column once the counter reaches the samples-per-pixel ratio. Example: 2000
        /// samples on 500 px gives a ratio of 4. The first line covers samples 0 to 4, then each
        /// line covers 4 samples. Samples after the last emitted column are not drawn.
        /// </summary>
        private void DrawZoomView(PaintEventArgs e)
        {
            // With fewer samples than pixels this is below 1, and a line is drawn for every
            // sample.
            float scaleFactor = (float)PointArrayCount / Width;
            float counter = 0;

            Byte minValue = 255;
            Byte maxValue = 0;

            GraphicsPath gp = new GraphicsPath();

            int xtemp = 1;
            for (int i = 0; i < PointArrayCount; i++)
            {
                if (PointArray[i] < minValue)
                    minValue = PointArray[i];

                if (PointArray[i] > maxValue)
                    maxValue = PointArray[i];


                // Min and max include the current sample, and they are reset only after a line is
                // added.
                if (counter >= scaleFactor)
                {
                    gp.AddLine(xtemp, CalcY(minValue), xtemp, CalcY(maxValue));

                    counter = 0;
                    minValue = 255;
                    maxValue = 0;

                    xtemp++;
                }
                counter++;
            }
            e.Graphics.DrawPath(mLineColorPen, gp);

            if (!mZoomRectangle.IsEmpty && PointArrayCount > 0)
            {
                // The zoom rectangle's X and Width are in samples and become pixels by the ratio
                // Width / PointArrayCount. Its Y and Height are sample levels mapped through
                // CalcY.
                float left = (float)((float)Width / (float)PointArrayCount) * mZoomRectangle.X;
                float right =  ((float)Width / (float)PointArrayCount) * mZoomRectangle.Width;

                // During a drag the pixel rectangle moved by the mouse is kept, so it does not
                // snap back to mZoomRectangle.
                if (!draged)
                    mDragRect = new RectangleF(left, CalcY(mZoomRectangle.Y), right, CalcY(mZoomRectangle.Height) - CalcY(mZoomRectangle.Y));

                e.Graphics.DrawRectangle(new Pen(ZoomRectangleColor, 2), Rectangle.Round(mDragRect));
                // The crosshair marks the rectangle's horizontal and vertical centre lines.
                e.Graphics.DrawLine(mGridLineColorPen, mDragRect.X, mDragRect.Y + mDragRect.Height / 2, mDragRect.Right, mDragRect.Y + mDragRect.Height / 2);
                e.Graphics.DrawLine(mGridLineColorPen, mDragRect.X + mDragRect.Width / 2, mDragRect.Y, mDragRect.X + mDragRect.Width / 2, mDragRect.Bottom);
            }
        }

        /// <summary>
        /// Maps a byte level in the range 0 to 255 onto the client height, with 0 at the bottom
        /// edge. Example: with a height of 200, level 128 gives 200 - 200/256*128 = 100.
        /// </summary>
        private int CalcY(int p)
        {
            Rectangle r = ClientRectangle;
            return Convert.ToInt32(r.Height - ((float)(ClientRectangle.Height ) / 256 * p));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;

                // Only the clip rectangle is filled. With the Opaque style and the empty
                // OnPaintBackground, this is the only background painting.
                e.Graphics.FillRectangle(mBackColorBrush, e.ClipRectangle);

                if (!mDrawZoomWindow)
                    DrawDecodeView(e);
                else
                    DrawZoomView(e);
            }
            catch (Exception)
            {
            }

            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }

        /// <summary>
        /// Maps the listed delimiter byte values to short labels; any other value is shown as
        /// two-digit hex, for example 0x2A.
        /// </summary>
        private string GetSD(Byte value)
        {
            switch (value)
            {
                case 16:
                    return "SD1";
                case 104:
                    return "SD2";
                case 162:
                    return "SD3";
                case 220:
                    return "SD4";
                case 229:
                    return " SC";
                default:
                    return "0x" + value.ToString("X2");
            }
        }

        /// <summary>
        /// Tests run from exact values to masks, and broader masks can match values meant for later
        /// groups. Example: 0xF7 &amp; 0x27 equals 0x27, so 0xF7 returns " PR " and never reaches
        /// the 0xFx group. Likewise 0x27 also matches the 0x26 mask, so PR must be tested before
        /// PN. The low two bits then pick between the two labels of a high-nibble group.
        /// </summary>
        private string GetClassId(Byte value)
        {
            // Reihenfolge der ifs ist wichtig
            if (value == 0x20) return " RI ";
            if (value == 0x01) return " CL ";
            if (value == 0x06) return " TL ";
            if (value == 0x00) return " WK ";
            // 0x27
            if ((value & 0x27) == 0x27) return " PR ";
            // 0x26
            if ((value & 0x26) == 0x26) return " PN ";

            // 0x34
            if ((value & 0x34) == 0x34) return " RT ";

            // 0xFx
            if ((value & 0xF0) == 0xF0)
            {
                if ((value & 0x03) == 0x00)
                    return "EC 1";
                return "CD 1";
            }
            // 0xEx
            if ((value & 0xF0) == 0xE0)
            {
                if ((value & 0x03) == 0x00)
                    return "EC 2";
                return "CA 1";
            }
            // 0x7x
            if ((value & 0xF0) == 0x70)
            {
                if ((value & 0x03) == 0x00)
                    return "DC 1";
                return "RC 1";
            }
            // 0x6x
            if ((value & 0xF0) == 0x60)
            {
                if ((value & 0x03) == 0x00)
                    return "DC 2";
                return "RC 2";
            }
            // 0xAx
            if ((value & 0xF0) == 0xA0)
                return "CA 2";
            // 0xBx
            if ((value & 0xF0) == 0xB0)
                return "CD 2";
            // 0x3x
            if ((value & 0xF0) == 0x30)
                return "PT";
            // 0xCx
            if ((value & 0xF0) == 0xC0)
            {
                if ((value & 0x03) == 0x00)
                    return "RQ";
                return "ED 1";
            }
            // 0x8x
            if ((value & 0xF0) == 0x80)
            {
                if ((value & 0x03) == 0x00)
                    return "ES";
                return "ED 2";
            }
            // 0xDx
            if ((value & 0xF0) == 0xD0)
            {
                if ((value & 0x03) == 0x00)
                    return "RR";
                return "DT 1";
            }
            // 0x9x
            if ((value & 0xF0) == 0x90)
            {
                if ((value & 0x03) == 0x00)
                    return "DT 4";
                return "DT 2";
            }
            // 0x5x
            if ((value & 0xF0) == 0x50)
            {
                if ((value & 0x03) == 0x00)
                    return "DT 5";
                return "DT 3";
            }
            // 0x1x
            if ((value & 0xF0) == 0x10)
            {
                if ((value & 0x03) == 0x00)
                    return "CT";
                if ((value & 0x03) == 0x01)
                    return "TD";
                if ((value & 0x03) == 0x02)
                    return "IDLE";
                if ((value & 0x03) == 0x03)
                    return "SR";
            }
            // Values matched by no exact value or mask, such as the 0x4x nibble group, fall
            // through to " ?? ".
            return " ?? ";
        }

        /// <summary>
        /// Only changes the selection; the control is not invalidated, so the new renderer shows on
        /// the next paint.
        /// </summary>
        public void SetFieldBus(eFieldbusType FieldbusType)
        {
            mFieldbusType = FieldbusType;
        }

        /// <summary>
        /// A press inside the current zoom rectangle starts a drag and records the grip offset; a
        /// press anywhere else ends any drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            draged = false;
            if (!mDragRect.IsEmpty && mDragRect.Contains(e.Location))
            {
                mDragOffset.Height = e.Y - mDragRect.Y;
                mDragOffset.Width = e.X - mDragRect.X;
                draged = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (draged)
            {
                // Positions outside the client area are ignored, so the rectangle stops where the
                // mouse last was inside.
                if (ClientRectangle.Contains(e.Location))
                {
                    mDragRect.X = e.X - mDragOffset.Width;
                    mDragRect.Y = e.Y - mDragOffset.Height;

                    if (OnPositionChanged != null)
                    {
                        // Converts back to units: X is the left edge times samples per pixel. Y is
                        // the rectangle's centre scaled to 0 to 256 and shifted by 128. Example:
                        // with a height of 256, a centre at y = 128 gives 0, and a higher centre
                        // gives a negative value because screen y grows downward.
                        float x = ((float)PointArrayCount) / ((float)ClientRectangle.Width) * mDragRect.X;
                        float y = ((256f / (float)ClientRectangle.Height) * ( mDragRect.Y + ( mDragRect.Height / 2))) - 128;
                        OnPositionChanged.Invoke(this, new PositionChangedArgs(x, y));
                    }
                }
            }
            if (mDragRect.Contains(e.Location))
            {
                Cursor.Current = Cursors.SizeAll;
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }


            base.OnMouseMove(e);
            // Every mouse move repaints the whole control, whether or not a drag is in progress.
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (draged)
            {
                draged = false;
            }
            base.OnMouseUp(e);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();

            //
            // GraphControl2
            //
            this.Name = "GraphControl2";
            this.Load += new System.EventHandler(this.GraphControl2_Load);
            this.FontChanged += new System.EventHandler(this.GraphControl2_FontChanged);
            this.Resize += new System.EventHandler(this.GraphControl2_Resize);
          
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Caps the font so its height stays at most a quarter of the control, for heights above
        /// 10. Example: with a height of 40, a font 13 px high is replaced by a font of size 10.
        /// Assigning Font raises FontChanged again, which repeats the check on the new font.
        /// </summary>
        private void GraphControl2_FontChanged(object sender, EventArgs e)
        {
            if ((Font.Height > Height / 4f) && Height > 10 )
                Font = new Font(Font.FontFamily, (float)((float)Height / 4f));

        }

        private void GraphControl2_Resize(object sender, EventArgs e)
        {
            // Resizing reuses the font check, so shrinking the control also shrinks the font.
            GraphControl2_FontChanged(null, null);
        }

        /// <summary>
        /// Same cap as the FontChanged handler, but without the height-above-10 condition.
        /// </summary>
        private void GraphControl2_Load(object sender, EventArgs e)
        {
            if ((Font.Height > Height / 4f))
                Font = new Font(Font.FontFamily, (float)((float)Height / 4f));


        }



      
    }

    /// <summary>
    /// Carries the dragged zoom position: X in samples and Y as a level offset around the middle of
    /// the 0 to 256 range.
    /// </summary>
    public class PositionChangedArgs : EventArgs
    {
        float mX;
        float mY;

        public PositionChangedArgs(float x, float y)
        {
            mX = x;
            mY = y;
        }

        public float X
        {
            get { return mX; }
        }

        public float Y
        {
            get { return mY; }
        }
    }
}

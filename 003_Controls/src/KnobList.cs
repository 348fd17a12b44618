/*
 * Draws a round knob that selects one entry from an array of labels and reports the choice through
 * SelectedIndexChanged. Assigning ValueList sets the value range to 0..length-1 and the number of
 * label steps. OnPaint draws a bevelled disc, writes the labels on a circle from MinAngle toward
 * MaxAngle, and places a marker whose angle MarkRect maps linearly from the current value.
 * Left-button drags and arrow or page keys write the private Value, which clamps, raises the event
 * and repaints. Resizing keeps the control square and recomputes the radius that painting,
 * MarkRect and hit testing all share.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Controls
{
  [DefaultEvent("SelectedIndexChanged")]
  public class KnobList : UserControl
  {
    #region Designer Generated Code

    #region Constructor
    /// <summary>
    /// Double buffering with all painting done in WM_PAINT stops the stacked ellipses from
    /// flickering while the knob turns. The 0..10 range stays in force until ValueList narrows it.
    /// Radius is computed here so a paint before Load still has a size to use.
    /// </summary>
    public KnobList()
    {
      //
      // Doppelpufferung aktivieren
      //
      this.SetStyle(ControlStyles.UserPaint,true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
      // Designer-Variablen initialisieren
      //
      mMinValue = 0;
      mMaxValue = 10; 
      mSmallChanged = 1; 
      mLargeChanged = 1;   
      //
      // Fenstersteuerelement initialisieren
      //
      InitializeComponent();
      //
      //       Sorgt für passende Größe
      radius = this.Width*0.4f;
      // Just under 2π (2π minus 0.1), so the first and last label positions do not fall on the
      // same angle.
      mMaxAngle = 6.183185307179587;
    }
    #endregion

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {      
      this.SuspendLayout();
      //
      // Knob
      //
      this.DoubleBuffered = true;
      this.Name = "KnobList";
      this.Size = new System.Drawing.Size(100, 100);
      this.Load += new System.EventHandler(this.Knob_Load);
      this.Resize += new System.EventHandler(this.Knob_Resize);
      this.ResumeLayout(false);

    }
    
    #endregion
 
    #region Ereignisse
    /// <summary>
    /// Raised by the Value setter, which the mouse, keyboard and SelectedIndex all pass through.
    /// </summary>
    public event EventHandler SelectedIndexChanged;
    #endregion

    #region Properties
    private double SmallChanged
    {
      get
      { return mSmallChanged;  }
      set{mSmallChanged=value;} 
    }    

    private double LargeChanged
    {
      get{return mLargeChanged;}
      set{mLargeChanged=value;}      
    }
    private double mValue = 0;
    private double mMinValue = 0;
    private double mMaxValue = 10;
    private double mSmallChanged = 1;
    private double mLargeChanged = 1;
    private double minAngle = 0;
    private double mMaxAngle = 2;

    /// <summary>
    /// An input above or below the range is clamped to that bound. An in-range input is stored only
    /// while the small step is nonzero. The event and repaint follow any input that differs from
    /// the stored value.
    /// </summary>
    private double Value
    {
      get{return mValue;}
      set
      {
        if (value != mValue)
          {          
          if (value > mMaxValue) 
            mValue = mMaxValue;
          else
            if (value < mMinValue) 
              mValue = mMinValue;
          else
            if (mSmallChanged != 0)
              mValue = value;                          
          

          if (SelectedIndexChanged != null)
            SelectedIndexChanged(this, new EventArgs());

    
          Invalidate();
          }
        }
      }
      #endregion

    #region Value List
    private float radius = 0;
    private Object[] mValueList = null;

    /// <summary>
    /// A null array is ignored. An empty array gives MaxValue 0 through Math.Max, and Ticks 1
    /// through Abs, but OnPaint draws no labels because the length is 0.
    /// </summary>
    public Object[] ValueList
    {
      set
      { 
        if (value != null)
        {
        mValueList = value;
        // A list of 5 values gives MaxValue 4 and Ticks 4, so 5 labels with 4 equal steps between
        // them.
        MaxValue = Math.Max(value.Length - 1, 0); 
        Ticks = value.Length-1;
        }
      }
      get
      { return mValueList; }
    }

    public int SelectedIndex
    {
      set
      {
        // Without a list the index is ignored, so the value stays where it was.
        if (ValueList == null)
          return;
      
        if (value <= ValueList.Length)
          Value = value;
        
      }
          
      get
      {
        if (ValueList != null)
        {
          // The fractional value is truncated, so 2.7 reads as index 2. The result is capped at
          // the list length.
          if (Math.Abs(mValue) >= ValueList.Length)
            return ValueList.Length;
        }
        return (int) Math.Abs(mValue);
      }
    }
    private double mTicks = 0;
    #endregion

    #region Value
    /// <summary>
    /// Throws when the new minimum exceeds the maximum. Refresh repaints at once instead of waiting
    /// for the next paint.
    /// </summary>
    private double MinValue
    {
      get{return mMinValue;}
      set 
      { 
        if (value > mMaxValue) 
          throw new Exception("Minimum muss kleiner als Maximum sein!");
        mMinValue = value;
        this.Refresh();
      }
    }
    private double MaxValue
    {
      get{return mMaxValue;}
      set 
      { 
        if (value < mMinValue) 
          throw new Exception("Maximum muss größer als Minimum sein!");
        mMaxValue = value;
        this.Refresh();
      }
    }
    #endregion

    #region Angles
    /// <summary>
    /// Unlike MaxAngle, this setter does not check its input or repaint.
    /// </summary>
    public double MinAngle
    {
      get{return minAngle;}
      set
      {
        minAngle = value;
      }
    }
    /// <summary>
    /// Accepts angles only within ±2π, and only if they differ from MinAngle. Otherwise the step
    /// between labels and the value mapping would divide by zero.
    /// </summary>
    public double MaxAngle
    {
      get{return mMaxAngle;}
      set
      {
        if (value >  2*Math.PI || value < -2*Math.PI)
          throw new Exception("Wert zwischen -2PI und 2PI erwartet!");
        if (Math.Abs(value - minAngle) < 1e-100)
          throw new Exception("Minimum ist zu nah am Maximum!");
        mMaxAngle = value;
        Invalidate();
      }
    }
    #endregion

    #region Ereignisbehandlung

    #region Neu zeichnen
    /// <summary>
    /// Height follows Width, so the code can use Width as both the diameter and the center.
    /// </summary>
    private void Knob_Resize(object sender, EventArgs e)
    {
      //Punkt in den Mittelpunkt legen
      this.Height = this.Width;      
      radius = this.Width*0.4f;
      Invalidate();      
    }

    /// <summary>
    /// The sign is dropped and the count is capped at 100 label steps.
    /// </summary>
    private double Ticks
    {
      get{return mTicks;}
      set
      {
        mTicks = Math.Abs(value);
        if (mTicks > 100)
          mTicks = 100;
        Invalidate();
      }
    }
    #endregion

    #region OnPaint
    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      // Moves the origin to the center, so every ellipse below is placed relative to the knob's
      // middle.
      e.Graphics.TranslateTransform(Width/2-1,Width/2-1);

      //Brushs
      Brush bri = new SolidBrush(Color.FromKnownColor(KnownColor.ControlLightLight));
      Brush brb = new SolidBrush(BackColor);
      Brush brd = new SolidBrush(Color.FromKnownColor(KnownColor.ControlDark));
      Brush brdd = new SolidBrush(Color.FromKnownColor(KnownColor.ControlDarkDark));


      //Knopf
      e.Graphics.FillEllipse(bri, -radius - 1, -radius - 1, 2 * radius, 2 * radius);
      e.Graphics.FillEllipse(brb, -radius + 2, -radius + 2, 2 * radius, 2 * radius);
      e.Graphics.FillEllipse(brd, -radius + 1, -radius + 1, 2 * radius, 2 * radius);
      e.Graphics.FillEllipse(brb, -radius, -radius, 2 * radius, 2 * radius);

      e.Graphics.FillEllipse(brdd, -radius / 2 - 2, -radius / 2 - 2, radius, radius);
      e.Graphics.FillEllipse(brd, -radius / 2 - 1, -radius / 2 - 1, radius, radius);
      e.Graphics.FillEllipse(bri, -radius / 2 + 1, -radius / 2 + 1, radius, radius);
      e.Graphics.FillEllipse(brb, -radius / 2, -radius / 2, radius, radius);

      //eventuelle Legende rund rum zeichnen
      double maxa, mina;
      int k;
      double arc;
      // mTicks is nonzero only after ValueList has set it, so ValueList is not null when Length is
      // read.
      if (mTicks != 0 && ValueList.Length > 0)
      {
        maxa = mMaxAngle > minAngle ? mMaxAngle : minAngle;
        mina = mMaxAngle > minAngle ? minAngle : mMaxAngle;

        k = 0;
        arc = minAngle;
        // With 5 labels, Ticks 4 and angles 0 to 6.183, the step is about 1.546. Labels land at 0,
        // 1.546, 3.09, 4.64 and 6.18. The next angle, 7.73, ends the loop.
        do
	      {
          float x = (float)(Math.Cos(arc) * radius * 1.1);
          // Screen y grows downward, so the sine is negated to make angles turn counterclockwise.
          float y = (float)(-Math.Sin(arc) * radius * 1.1);
          float ofsx = (float)(Math.Cos(arc) * radius * 1.25);
          float ofsy = (float)(-Math.Sin(arc) * radius * 1.25);
          e.Graphics.DrawString(Convert.ToString(ValueList[k], Application.CurrentCulture.NumberFormat), 
            this.Font, brdd, new PointF(x,y));

          k++;
          arc += (mMaxAngle - minAngle) / mTicks;
        }
        while(arc <= (maxa+0.0001) && arc >= (mina-0.0001));

      }
      // Marker
      Rectangle rshadow, rdshadow, rect, rlshadow;

      rect = MarkRect();

      rlshadow = rect;
      rdshadow = rect;
      rshadow = rect;

      rshadow.X -= 2;
      rshadow.Y -= 2;
      // Weicher mit 3D-mitte
      -- rdshadow.X;
      -- rdshadow.Y;
      ++rlshadow.X;
      ++rlshadow.Y;
      e.Graphics.FillEllipse(brdd,rshadow);
      e.Graphics.FillEllipse(brd,rdshadow);
      e.Graphics.FillEllipse(bri,rlshadow);
      // The marker is shaded dark while the control has focus.
      e.Graphics.FillEllipse(Focused?brd:brb,rect);
      e.Graphics.FillEllipse(brdd,rshadow);
      base.OnPaint(e);
    }
    #endregion

    #region MarkRect
    /// <summary>
    /// Berechnet die Dimension der Regler markierung
    /// </summary>
    /// <returns></returns>
    private Rectangle MarkRect()
    {
      // For value 2 in 0..4 with angles 0 to 6.183, smark is about 3.09, which puts the marker
      // left of center at radius/1.4.
      int radiusk = (int)radius/8;
      float smark = (float)((mMaxAngle-minAngle)*(mValue-mMinValue)/(mMaxValue-mMinValue) + minAngle);
      return new Rectangle((int)(Math.Cos(smark)*radius/1.4-radiusk),
        (int)(-Math.Sin(smark)*radius/1.4-radiusk),
        2*radiusk,2*radiusk);
    }
    #endregion

    #region OnMouseMove
    protected override void OnMouseMove(MouseEventArgs e)
    {
      int x,y;
      double chi;
      double value;
      if (e.Button == MouseButtons.Left)
      {
        x = e.X-this.Width/2;
        y = e.Y -this.Width/2;

        // Converts the pointer position into a counterclockwise angle in [0, 2π). A point straight
        // below the center has atan2 of π/2, which gives 3π/2.
        chi = y > 0 ? 2*Math.PI-Math.Atan2(y,x) : -Math.Atan2(y,x);
      
        // When one angle bound is negative, an angle past the range is moved to 2π.
        if ( (chi > mMaxAngle && minAngle < 0) || (chi > minAngle && mMaxAngle < 0) )
          chi = 2* Math.PI;

        value = (chi-minAngle)*(mMaxValue-mMinValue)/(mMaxAngle-minAngle) + mMinValue;

      // A move is accepted only if it lies within a quarter of the range of the current value. For
      // a range of 0..4 that limit is 1, so a drag cannot jump from one end to the other.
      if (Math.Abs(value - mValue) < (mMaxValue-mMinValue)/4)
          Value = value;        
      }
      base.OnMouseMove (e);
    }
    #endregion

    #region InDragArea
    /// <summary>
    /// True only inside the ring between half the radius and the full radius, comparing squared
    /// distances.
    /// </summary>
    private bool InDragArea(int x, int y)
    {
      x -= this.Width/2;
      y -= this.Width/2;
      float r2 = x*x+y*y, R2 = radius*radius;
      return r2 < R2 && r2 > R2/4;      
    }
    #endregion

    #region OnKeyDown
    /// <summary>
    /// Both step sizes default to 1. Keys not listed return without setting Handled.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Right:
          Value += mSmallChanged;
          break;
        case Keys.Left:
          Value -= mSmallChanged;
          break;
        case Keys.Up:
        case Keys.PageUp:
          Value += mLargeChanged;
          break;
        case Keys.Down:
        case Keys.PageDown:
          Value -= mLargeChanged; 
          break;
        default:
          return;
      }
      e.Handled = true;
    }
    /// <summary>
    /// Arrow keys are normally used for focus navigation. Sending them through ProcessKeyEventArgs
    /// delivers them to OnKeyDown instead.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message m, Keys k)
    {
      if (k == Keys.Right || k == Keys.Left || k == Keys.Up || k == Keys.Down)
        return this.ProcessKeyEventArgs(ref m);
      else
        return base.ProcessCmdKey (ref m, k);
    }
    #endregion

    #region Ereignisse
    /// <summary>
    /// Runs the resize logic once the designer size is in place.
    /// </summary>
    private void Knob_Load(object sender, EventArgs e)
    {
      Knob_Resize(this, new EventArgs());
    }

    /// <summary>
    /// Repaints on focus changes so the marker shading matches Focused.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
      Invalidate();      
      base.OnEnter (e);
    }

    protected override void OnLeave(EventArgs e)
    {
      Invalidate();
      base.OnLeave (e);
    }
    #endregion
    #endregion
  }
}

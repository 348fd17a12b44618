/*
 * Wraps seven ActiveX controls as Windows Forms controls by deriving each from AxHost, which
 * creates the COM object named by the class's CLSID and hosts it on a form. Once the host has the
 * object, AttachInterfaces casts it to a typed interface and stores it in a private ocx field, and
 * every property and method here forwards to that field. Two access patterns coexist: stock
 * properties that Control already owns (BackColor, ForeColor, Font, Text, Enabled) fall back to
 * the host's own value when the COM object is absent, while every other member throws
 * InvalidActiveXStateException until ocx is set. Color, font and picture values are converted
 * between their .NET and OLE forms with AxHost helpers on each read and write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxisFdtDisplay4lib
{
    /// <summary>
    /// Hosts the bar display control; the CLSID in the Clsid attribute and the string passed to the
    /// base constructor are the same value, and changing one without the other would leave the
    /// attribute describing a different class from the one AxHost creates.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{d4c497e7-9c18-4bb3-bf9d-de38bee27ecd}")]
    public class AxBarDisplay : AxHost
    {
        /// <summary>
        /// Typed view of the hosted COM object; it stays null until AttachInterfaces succeeds, and
        /// also stays null if the cast there throws, which is the state every accessor below tests
        /// for.
        /// </summary>
        private isFdtDisplay4lib.IBarDisplay ocx;

        /// <summary>
        /// Passes the CLSID as a string without braces; AxHost creates the ActiveX object from it
        /// later, and until then ocx is null.
        /// </summary>
        public AxBarDisplay() : base("d4c497e7-9c18-4bb3-bf9d-de38bee27ecd")
        {
        }

        /// <summary>
        /// Uses the stock back-color DISPID (-501); ComAliasName marks the COM side as an unsigned
        /// OLE_COLOR, so values pass through GetColorFromOleColor and GetOleColorFromColor. Hidden
        /// serialization means the form designer writes no code line for this property.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                // Reads the live value only when the COM object exists and PropsValid allows
                // property access; otherwise the value held by the host is returned, so this
                // getter never throws, unlike BorderColor below.
                if (ocx != null && PropsValid())
                {
                    return GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // The host copy is updated first so the value is kept even while ocx is null; it
                // is forwarded to the COM object only when one is attached.
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Unlike the ambient properties above, BorderColor has no host-side copy, so both
        /// accessors need the COM object and throw without it.
        /// </summary>
        [DispId(-503)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color BorderColor
        {
            get
            {
                if (ocx == null)
                {
                    // InvalidActiveXStateException carries the member name and whether a get, set
                    // or method call was attempted; the same guard opens every non-ambient member
                    // in this file.
                    throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.BorderColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// No range check happens here; the int goes to the COM property exactly as given, and the
        /// getter returns whatever the control reports.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-504)]
        public virtual int BorderStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// Converts between a .NET Font and the OLE font object of the control on each access; when
        /// ocx is null or PropsValid is false, the host's own Font is returned instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.IFontDisp")]
        [Browsable(true)]
        [DispId(-512)]
        public override Font Font
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set
            {
                base.Font = value;
                if (ocx != null)
                {
                    // GetIFontFromFont returns object, so the result is cast to stdole.IFontDisp,
                    // the type the COM Font property takes.
                    ocx.Font = (stdole.IFontDisp)GetIFontFromFont(value);
                }
            }
        }

        /// <summary>
        /// Same fallback and write-through pattern as BackColor, on the stock fore-color DISPID
        /// (-513).
        /// </summary>
        [DispId(-513)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetColorFromOleColor(ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (ocx != null)
                {
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Declared with new rather than override, so it hides Control.TabStop instead of replacing
        /// it: code holding this object as a Control reads the host's own flag, while code typed as
        /// AxBarDisplay reaches the COM property, which throws when ocx is null.
        /// </summary>
        [Browsable(true)]
        [DispId(-516)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new virtual bool TabStop
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("TabStop", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TabStop;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("TabStop", ActiveXInvokeKind.PropertySet);
                }
                ocx.TabStop = value;
            }
        }

        /// <summary>
        /// Caption (-518) and Text (-517) are separate COM properties; only Text also keeps a copy
        /// on the host.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-517)]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return ocx.Text;
                }
                return base.Text;
            }
            set
            {
                // base.Text is set before forwarding, so the host's text changes even when no COM
                // object is attached yet.
                base.Text = value;
                if (ocx != null)
                {
                    ocx.Text = value;
                }
            }
        }

        [DispId(-519)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool BorderVisible
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderVisible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderVisible = value;
            }
        }

        /// <summary>
        /// Typed short to match the 16-bit COM property, so callers cannot pass a value outside the
        /// short range.
        /// </summary>
        [DispId(-520)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// Called by AxHost once the COM object exists; GetOcx returns the raw object and the cast
        /// asks it for IBarDisplay. Any exception is swallowed, so a failed cast leaves ocx null
        /// and shows up later as InvalidActiveXStateException from the guarded members, while the
        /// ambient properties keep working from host values.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IBarDisplay)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Hosts the vertical bar display, which forwards stock properties for every DISPID from -500
    /// to -524 except -506, each in the same guarded or ambient style as AxBarDisplay.
    /// </summary>
    [AxHost.Clsid("{110e1fbb-33c6-494d-881f-110dcb7f3b37}")]
    [DesignTimeVisible(true)]
    public class AxVertBarDisplay : AxHost
    {
        /// <summary>
        /// Same role as the field in AxBarDisplay, typed to IVertBarDisplay.
        /// </summary>
        private isFdtDisplay4lib.IVertBarDisplay ocx;

        public AxVertBarDisplay() : base("110e1fbb-33c6-494d-881f-110dcb7f3b37")
        {
        }

        /// <summary>
        /// Exposed under the name CtlAutoSize while forwarding to the COM AutoSize property, so
        /// Control.AutoSize on the host keeps its own meaning and storage.
        /// </summary>
        [DispId(-500)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlAutoSize
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlAutoSize", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoSize;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlAutoSize", ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoSize = value;
            }
        }

        [ComAliasName("System.UInt32")]
        [DispId(-501)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Plain int forwarded to the stock BackStyle property (-502) with no host copy and no
        /// range check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-502)]
        public virtual int BackStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BackStyle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BackStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BackStyle", ActiveXInvokeKind.PropertySet);
                }
                ocx.BackStyle = value;
            }
        }

        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-503)]
        public virtual Color BorderColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.BorderColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderColor", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderColor = GetOleColorFromColor(value);
            }
        }

        [DispId(-504)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BorderStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-505)]
        public virtual int BorderWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderWidth", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderWidth;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderWidth", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderWidth = value;
            }
        }

        /// <summary>
        /// DrawMode, DrawStyle and DrawWidth (-507 to -509) are plain ints handed to the control
        /// unchecked; the wrapper keeps no copy, so each read is a call into the COM object.
        /// </summary>
        [DispId(-507)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DrawMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawMode", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DrawMode;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawMode", ActiveXInvokeKind.PropertySet);
                }
                ocx.DrawMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-508)]
        public virtual int DrawStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawStyle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DrawStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawStyle", ActiveXInvokeKind.PropertySet);
                }
                ocx.DrawStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-509)]
        public virtual int DrawWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawWidth", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DrawWidth;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("DrawWidth", ActiveXInvokeKind.PropertySet);
                }
                ocx.DrawWidth = value;
            }
        }

        /// <summary>
        /// Converted like BorderColor through OLE_COLOR, with no host fallback, so it throws before
        /// attachment.
        /// </summary>
        [ComAliasName("System.UInt32")]
        [DispId(-510)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color FillColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("FillColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(ocx.FillColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("FillColor", ActiveXInvokeKind.PropertySet);
                }
                ocx.FillColor = GetOleColorFromColor(value);
            }
        }

        [DispId(-511)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FillStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("FillStyle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FillStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("FillStyle", ActiveXInvokeKind.PropertySet);
                }
                ocx.FillStyle = value;
            }
        }

        [ComAliasName("stdole.IFontDisp")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        public override Font Font
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set
            {
                base.Font = value;
                if (ocx != null)
                {
                    ocx.Font = (stdole.IFontDisp)GetIFontFromFont(value);
                }
            }
        }

        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-513)]
        [Browsable(true)]
        public override Color ForeColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetColorFromOleColor(ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (ocx != null)
                {
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Follows the ambient pattern, so disabling the host before the object attaches still
        /// takes effect on the host itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-514)]
        [Browsable(true)]
        public override bool Enabled
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                // base.Enabled is set first, so the host window's enabled state changes even when
                // ocx is null.
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Read-only window handle reported by the control as a 32-bit int, per ComAliasName
        /// System.Int32; it has no setter and is hidden from the property grid.
        /// </summary>
        [ComAliasName("System.Int32")]
        [DispId(-515)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Window
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Window", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Window;
            }
        }

        /// <summary>
        /// Hides Control.TabStop with new, exactly as in AxBarDisplay, so which flag is read
        /// depends on the static type of the reference.
        /// </summary>
        [Browsable(true)]
        [DispId(-516)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new virtual bool TabStop
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("TabStop", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TabStop;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("TabStop", ActiveXInvokeKind.PropertySet);
                }
                ocx.TabStop = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-517)]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return ocx.Text;
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
                if (ocx != null)
                {
                    ocx.Text = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }

        [DispId(-519)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool BorderVisible
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderVisible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BorderVisible", ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderVisible = value;
            }
        }

        [DispId(-520)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// Plain int forwarded to the stock MousePointer property; it is separate from the host's
        /// Cursor, and setting one does not change the other here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-521)]
        public virtual int MousePointer
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MousePointer", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MousePointer;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MousePointer", ActiveXInvokeKind.PropertySet);
                }
                ocx.MousePointer = value;
            }
        }

        /// <summary>
        /// GetPictureFromIPicture turns the COM picture into an Image on each read, and
        /// GetIPictureFromPicture does the reverse on write, so a fresh conversion happens every
        /// time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-522)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual Image MouseIcon
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MouseIcon", ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(ocx.MouseIcon);
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MouseIcon", ActiveXInvokeKind.PropertySet);
                }
                // GetIPictureFromPicture returns object, hence the cast to stdole.IPictureDisp,
                // the type the COM property takes.
                ocx.MouseIcon = (stdole.IPictureDisp)GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// Uses the same picture conversion as MouseIcon, on the stock Picture DISPID (-523).
        /// </summary>
        [DispId(-523)]
        [ComAliasName("stdole.IPictureDisp")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Image Picture
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Picture", ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(ocx.Picture);
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Picture", ActiveXInvokeKind.PropertySet);
                }
                ocx.Picture = (stdole.IPictureDisp)GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// Bool forwarded to the stock Valid property (-524); the host adds no validation of its
        /// own.
        /// </summary>
        [DispId(-524)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Valid
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Valid", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Valid;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Valid", ActiveXInvokeKind.PropertySet);
                }
                ocx.Valid = value;
            }
        }

        /// <summary>
        /// Same cast-and-swallow attachment as in AxBarDisplay, asking the object for
        /// IVertBarDisplay.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IVertBarDisplay)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Hosts a grid control; no properties or methods of its COM interface are surfaced here, so
    /// callers reach the object only through AxHost members such as GetOcx.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{5cdaa4bb-07c5-44e9-bb78-843540a59878}")]
    public class AxisFdtParamGridCtrl : AxHost
    {
        /// <summary>
        /// Assigned only by AttachInterfaces and otherwise not read within this class.
        /// </summary>
        private isFdtDisplay4lib.IisFdtParamGridCtrl ocx;

        public AxisFdtParamGridCtrl() : base("5cdaa4bb-07c5-44e9-bb78-843540a59878")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IisFdtParamGridCtrl)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Same shape as AxisFdtParamGridCtrl with a different CLSID; the object is cast to the same
    /// IisFdtParamGridCtrl interface, so if it does not support that interface, attachment leaves
    /// ocx null without any error.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{ed1a48bc-bd06-4811-91fe-e3186a27a10c}")]
    public class AxisFdtParamHGridCtrl : AxHost
    {
        private isFdtDisplay4lib.IisFdtParamGridCtrl ocx;

        public AxisFdtParamHGridCtrl() : base("ed1a48bc-bd06-4811-91fe-e3186a27a10c")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IisFdtParamGridCtrl)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// A third grid wrapper that also casts to IisFdtParamGridCtrl and surfaces no members of its
    /// own.
    /// </summary>
    [AxHost.Clsid("{27770b59-ea48-4195-b1a2-e5024fc7d86d}")]
    [DesignTimeVisible(true)]
    public class AxisFdtCompareGridCtrl : AxHost
    {
        private isFdtDisplay4lib.IisFdtParamGridCtrl ocx;

        public AxisFdtCompareGridCtrl() : base("27770b59-ea48-4195-b1a2-e5024fc7d86d")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IisFdtParamGridCtrl)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Hosts the property-grid control and surfaces its two methods, each guarded by the same null
    /// check as the properties above but reporting MethodInvoke as the attempted kind of call.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{bdc6d161-9ca1-4610-9b8d-44c13ccd92db}")]
    public class AxisFdtParamPropGridCtrl : AxHost
    {
        private isFdtDisplay4lib.IisFdtParamPropGridCtrl ocx;

        public AxisFdtParamPropGridCtrl() : base("bdc6d161-9ca1-4610-9b8d-44c13ccd92db")
        {
        }

        /// <summary>
        /// Both arguments go to the COM method unchanged; no type or null check happens here, so
        /// whatever the control makes of them decides the result.
        /// </summary>
        public virtual void DisplayParamProperties(object vIdentifier, object pUnk)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("DisplayParamProperties", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DisplayParamProperties(vIdentifier, pUnk);
        }

        /// <summary>
        /// Forwarded with no arguments; calling it before attachment throws instead of doing
        /// nothing.
        /// </summary>
        public virtual void ClearDisplay()
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("ClearDisplay", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearDisplay();
        }

        /// <summary>
        /// Casts to IisFdtParamPropGridCtrl; if this fails, ocx stays null and both methods above
        /// throw on every call.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IisFdtParamPropGridCtrl)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Hosts the parameter list view; like the grid wrappers, it surfaces no COM members beyond
    /// what AxHost provides.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{1ff09799-c0b2-40e8-8447-5337caf5aca4}")]
    public class AxisFdtParamListView : AxHost
    {
        private isFdtDisplay4lib.IisFdtParamListView ocx;

        public AxisFdtParamListView() : base("1ff09799-c0b2-40e8-8447-5337caf5aca4")
        {
        }

        /// <summary>
        /// Same cast-and-swallow step as the other wrappers, typed to IisFdtParamListView.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (isFdtDisplay4lib.IisFdtParamListView)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}

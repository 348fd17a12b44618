// Stand-in for System.Windows.Forms.AxHost, the ActiveX host of the 001/002 wrappers: Mono has no
// ActiveX hosting, so this host makes a managed control for the CLSID it is given and hands it
// out through GetOcx(). A CLSID without a managed control gives null, as a control that is not
// registered would.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Stubs
{
    public class AxHostStandIn : Control, ISupportInitialize
    {
        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
                Value = clsid;
            }

            public string Value { get; }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet,
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(string.Format("{0} ({1}) needs the control, which does not exist.", name, kind))
            {
            }
        }

        /// <summary>
        /// The managed controls by CLSID; both status bar controls have the same item interface, so
        /// have both bar displays; the three grids and the list view are one plain panel.
        /// </summary>
        private static readonly Dictionary<Guid, Func<Control>> s_standIns = new Dictionary<Guid, Func<Control>>
        {
            { new Guid("0b53a1fa-a4f0-41e2-87ca-d310c439f236"), () => new StatusBarStandIn() },
            { new Guid("613be07a-a26b-454e-ae49-ba67a251210c"), () => new StatusBarStandIn() },
            { new Guid("d4c497e7-9c18-4bb3-bf9d-de38bee27ecd"), () => new BarDisplayStandIn() },
            { new Guid("110e1fbb-33c6-494d-881f-110dcb7f3b37"), () => new BarDisplayStandIn() },
            { new Guid("5cdaa4bb-07c5-44e9-bb78-843540a59878"), () => new DisplayPanelStandIn() },
            { new Guid("ed1a48bc-bd06-4811-91fe-e3186a27a10c"), () => new DisplayPanelStandIn() },
            { new Guid("27770b59-ea48-4195-b1a2-e5024fc7d86d"), () => new DisplayPanelStandIn() },
            { new Guid("1ff09799-c0b2-40e8-8447-5337caf5aca4"), () => new DisplayPanelStandIn() },
            { new Guid("bdc6d161-9ca1-4610-9b8d-44c13ccd92db"), () => new ParamPropGridStandIn() },
        };

        private readonly Control m_ocx;
        private bool m_bInInit;

        protected AxHostStandIn(string clsid)
        {
            Func<Control> create;
            if (s_standIns.TryGetValue(new Guid(clsid), out create))
            {
                m_ocx = create();
                m_ocx.Dock = DockStyle.Fill;
                Controls.Add(m_ocx);
            }
            AttachInterfaces();
        }

        protected override Size DefaultSize
        {
            get { return new Size(75, 23); }
        }

        protected virtual void AttachInterfaces()
        {
        }

        public object GetOcx()
        {
            return m_ocx;
        }

        protected bool PropsValid()
        {
            return m_ocx != null && !m_bInInit;
        }

        /// <summary>
        /// The state is only stored here; unlike AxHost, which loads a state it is given into the
        /// ActiveX control, nothing is applied to the managed control.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public new virtual bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        void ISupportInitialize.BeginInit()
        {
            m_bInInit = true;
        }

        void ISupportInitialize.EndInit()
        {
            m_bInInit = false;
        }

        protected static Color GetColorFromOleColor(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }

        protected static uint GetOleColorFromColor(Color color)
        {
            return (uint)ColorTranslator.ToOle(color);
        }

        /// <summary>
        /// Only fonts wrapped by GetIFontFromFont come back, and any other object gives null,
        /// unlike AxHost, which turns a COM IFont into a Font.
        /// </summary>
        protected static Font GetFontFromIFont(object font)
        {
            return (font as OleObject)?.m_value as Font;
        }

        protected static object GetIFontFromFont(Font font)
        {
            return font == null ? null : new OleObject(font);
        }

        /// <summary>
        /// Likewise only images wrapped by GetIPictureFromPicture come back; unlike AxHost, a COM
        /// IPicture gives null.
        /// </summary>
        protected static Image GetPictureFromIPicture(object picture)
        {
            return (picture as OleObject)?.m_value as Image;
        }

        protected static object GetIPictureFromPicture(Image image)
        {
            return image == null ? null : new OleObject(image);
        }

        /// <summary>
        /// A font or picture as the controls take it.
        /// </summary>
        internal class OleObject : stdole.IFontDisp, stdole.IPictureDisp
        {
            public readonly object m_value;

            public OleObject(object value)
            {
                m_value = value;
            }
        }
    }
}

namespace AxisFdtStatusBar4lib
{
    public class AxHost : Stubs.AxHostStandIn
    {
        protected AxHost(string clsid) : base(clsid)
        {
        }
    }
}

namespace AxisFdtDisplay4lib
{
    public class AxHost : Stubs.AxHostStandIn
    {
        protected AxHost(string clsid) : base(clsid)
        {
        }
    }
}

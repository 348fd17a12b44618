/*
 * Three Windows Forms wrappers let .NET code host ActiveX status bar controls, each selected by
 * the CLSID in its attribute and constructor. The pattern is the same in each class. When the
 * control has been created, AxHost calls AttachInterfaces, which casts the live control to its COM
 * interface and caches it in a private field. Each public member checks that cached reference,
 * throws InvalidActiveXStateException if it is null, and otherwise passes its arguments unchanged
 * to the COM method or property of the same name.
 */
namespace AxisFdtStatusBar4lib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Wraps a control that holds a single status bar item. Its methods take no entry id and act
    /// only on that item's state list, texts, progress and layout.
    /// </summary>
    [DesignTimeVisible(true), AxHost.Clsid("{5dc30276-9a0f-413c-9f85-ece60422db08}")]
    public class AxSBItem : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. It also stays null if the cast there fails,
        /// so every member below must test it before use.
        /// </summary>
        private isFdtStatusBar4lib.ISBItem ocx;

        /// <summary>
        /// The base constructor gets the same GUID as the Clsid attribute, written without braces.
        /// AxHost creates the control from this string, so the two values must change together.
        /// </summary>
        public AxSBItem() : base("5dc30276-9a0f-413c-9f85-ece60422db08")
        {
        }

        /// <summary>
        /// This runs after the underlying control exists. Before it runs, and after any failure
        /// inside it, calls on this wrapper throw instead of reaching COM.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // Any exception, including an invalid cast when the control lacks this interface,
                // is swallowed. The field then stays null, and the failure only shows up later as
                // InvalidActiveXStateException from whichever member is called first.
                this.ocx = (isFdtStatusBar4lib.ISBItem) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        public virtual void RemoveAll()
        {
            // This guard is repeated in every member. It turns a null dereference into AxHost's
            // state exception, which names the member and whether it was a method call or a
            // property get or set.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveAll();
        }

        public virtual void SetState(uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetState(dwState);
        }

        /// <summary>
        /// The state value, icon value and both strings are handed to the control as they are. This
        /// wrapper does no checking or conversion of any of them.
        /// </summary>
        public virtual void AddState(uint dwState, ulong dwIconHandle, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddState(dwState, dwIconHandle, bsMessage, bsToolTip);
        }

        public virtual void SetProperties(ushort wType, ushort wTextLen, ushort wIconWidth)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetProperties", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProperties(wType, wTextLen, wIconWidth);
        }

        /// <summary>
        /// The width is produced by the control and written straight into the caller's out
        /// variable. If the guard throws, the caller receives no value.
        /// </summary>
        public virtual void GetRequiredWidth(out ushort pwWidth)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetRequiredWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetRequiredWidth(out pwWidth);
        }

        /// <summary>
        /// This passes a new message and tooltip for the given state value. Whether that state must
        /// already exist is decided by the control, not here.
        /// </summary>
        public virtual void UpdateEntry(uint dwState, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateEntry", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UpdateEntry(dwState, bsMessage, bsToolTip);
        }

        public virtual void RemoveState(uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveState(dwState);
        }

        /// <summary>
        /// The progress value is forwarded as a 16-bit number. Any range limit is enforced by the
        /// control, not by this wrapper.
        /// </summary>
        public virtual void SetProgress(uint dwState, ushort wProgress)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetProgress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProgress(dwState, wProgress);
        }
    }

    /// <summary>
    /// Wraps a status bar that holds several items. Each item is addressed by the dwEntryId
    /// argument, which comes first in every item call, ahead of the same parameters the single-item
    /// wrapper takes.
    /// </summary>
    [AxHost.Clsid("{613be07a-a26b-454e-ae49-ba67a251210c}"), DesignTimeVisible(true)]
    public class AxStatusBarCtrl2 : AxHost
    {
        /// <summary>
        /// As in AxSBItem, this is set only by a successful cast in AttachInterfaces.
        /// </summary>
        private isFdtStatusBar4lib.IStatusBarCtrl2 ocx;

        /// <summary>
        /// The GUID string must match the Clsid attribute above it.
        /// </summary>
        public AxStatusBarCtrl2() : base("613be07a-a26b-454e-ae49-ba67a251210c")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast leaves the field null, so all members of this class then throw
                // InvalidActiveXStateException.
                this.ocx = (isFdtStatusBar4lib.IStatusBarCtrl2) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        public virtual void AddItemState(uint dwEntryId, uint dwState, ulong dwIcon, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddItemState(dwEntryId, dwState, dwIcon, bsMessage, bsToolTip);
        }

        /// <summary>
        /// This places the item with the given entry id at ucPos. Because ucPos is a byte, callers
        /// can only ask for positions 0 to 255.
        /// </summary>
        public virtual void InsertSBItem(uint dwEntryId, byte ucPos)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InsertSBItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InsertSBItem(dwEntryId, ucPos);
        }

        public virtual void RemoveItemState(uint dwEntryId, uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveItemState(dwEntryId, dwState);
        }

        public virtual void SetItemProgress(uint dwEntryId, uint dwState, ushort wProgress)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemProgress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemProgress(dwEntryId, dwState, wProgress);
        }

        public virtual void SetItemProperties(uint dwEntryId, ushort wType, ushort wTextLen, ushort wIconWidth)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemProperties", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemProperties(dwEntryId, wType, wTextLen, wIconWidth);
        }

        public virtual void SetItemState(uint dwEntryId, uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemState(dwEntryId, dwState);
        }

        /// <summary>
        /// The handler object is passed through as an untyped COM reference. The result the control
        /// returns goes straight back to the caller.
        /// </summary>
        public virtual bool TranslateControl(object pUnkTranslationHandler)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TranslateControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool flag = this.ocx.TranslateControl(pUnkTranslationHandler);
            return flag;
        }

        public virtual void UpdateItemEntry(uint dwEntryId, uint dwState, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateItemEntry", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UpdateItemEntry(dwEntryId, dwState, bsMessage, bsToolTip);
        }
    }

    /// <summary>
    /// Exposes the same item methods as AxStatusBarCtrl2 against its own CLSID and interface. It
    /// adds three Boolean properties, read and written through the control.
    /// </summary>
    [DesignTimeVisible(true), AxHost.Clsid("{0b53a1fa-a4f0-41e2-87ca-d310c439f236}")]
    public class AxisFdtStatusBar2Ctrl : AxHost
    {
        /// <summary>
        /// This is null until AttachInterfaces casts the control to this interface successfully.
        /// </summary>
        private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl ocx;

        public AxisFdtStatusBar2Ctrl() : base("0b53a1fa-a4f0-41e2-87ca-d310c439f236")
        {
        }

        /// <summary>
        /// Any exception from GetOcx or the cast is discarded, which leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl) this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This behaves like AxStatusBarCtrl2.TranslateControl, but calls through this control's
        /// own interface.
        /// </summary>
        public virtual bool TranslateControl(object pUnkTranslationHandler)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TranslateControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool flag = this.ocx.TranslateControl(pUnkTranslationHandler);
            return flag;
        }

        public virtual void InsertSBItem(uint dwEntryId, byte ucPos)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InsertSBItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InsertSBItem(dwEntryId, ucPos);
        }

        public virtual void AddItemState(uint dwEntryId, uint dwState, ulong dwIcon, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddItemState(dwEntryId, dwState, dwIcon, bsMessage, bsToolTip);
        }

        public virtual void UpdateItemEntry(uint dwEntryId, uint dwState, string bsMessage, string bsToolTip)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateItemEntry", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UpdateItemEntry(dwEntryId, dwState, bsMessage, bsToolTip);
        }

        public virtual void SetItemState(uint dwEntryId, uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemState(dwEntryId, dwState);
        }

        public virtual void RemoveItemState(uint dwEntryId, uint dwState)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveItemState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveItemState(dwEntryId, dwState);
        }

        public virtual void SetItemProperties(uint dwEntryId, ushort wType, ushort wTextLen, ushort wIconWidth)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemProperties", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemProperties(dwEntryId, wType, wTextLen, wIconWidth);
        }

        public virtual void SetItemProgress(uint dwEntryId, uint dwState, ushort wProgress)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetItemProgress", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetItemProgress(dwEntryId, dwState, wProgress);
        }

        /// <summary>
        /// Hidden serialization keeps the Forms designer from writing this property into generated
        /// setup code. That matters because the getter and setter throw whenever the control is not
        /// attached. DispId 8 gives the COM dispatch id of the property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        public virtual bool bIsDiagnosisActivated
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsDiagnosisActivated", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.bIsDiagnosisActivated;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsDiagnosisActivated", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value goes straight to the control with no caching on this side. A later get
                // reads it back from the control.
                this.ocx.bIsDiagnosisActivated = value;
            }
        }

        /// <summary>
        /// This follows the same pattern as bIsDiagnosisActivated, using dispatch id 9.
        /// </summary>
        [DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool bIsUserRoleActivated
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsUserRoleActivated", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.bIsUserRoleActivated;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsUserRoleActivated", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.bIsUserRoleActivated = value;
            }
        }

        /// <summary>
        /// This follows the same pattern as bIsDiagnosisActivated, using dispatch id 10.
        /// </summary>
        [DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool bIsProgressActivated
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsProgressActivated", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.bIsProgressActivated;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("bIsProgressActivated", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The assignment reaches the control only when the guard above has passed.
                this.ocx.bIsProgressActivated = value;
            }
        }
    }
}

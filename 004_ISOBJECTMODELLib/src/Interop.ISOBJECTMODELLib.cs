/*
 * Declares the managed side of a COM event library: a coclass and interfaces whose calls go to the
 * COM runtime, plus one sink class written in C#. EventMediatorClass and IEventMediator expose
 * seventeen methods with DispIds 1 to 17. They take a uint and a VARIANT, a single IUnknown, a
 * single uint, or nothing. Events come back through _IModelEvents: the source calls Notify,
 * NotifyValue or BulkUpdate on _IModelEvents_SinkHelper, which hands each call to the delegate
 * stored in the matching public field and does nothing when that field is null. The three enums
 * name integer codes. ISChildObjectAdmin is an IUnknown-based interface that looks up, inserts and
 * removes children by path name, beside the standard IPersist and IPersistStream declarations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ISOBJECTMODELLib
{
    /// <summary>
    /// _IModelEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IModelEvents_SinkHelper : _IModelEvents
    {
        /// <summary>
        /// The three delegate fields are the sink's only link to managed handlers; they are public,
        /// start null and are read on every event, so assigning or clearing one changes delivery
        /// for that event kind alone from the next call on.
        /// </summary>
        public _IModelEvents_NotifyEventHandler m_NotifyDelegate;
        public _IModelEvents_NotifyValueEventHandler m_NotifyValueDelegate;
        public _IModelEvents_BulkUpdateEventHandler m_BulkUpdateDelegate;
        /// <summary>
        /// Starts at 0 and no member in this file reads or changes it after construction; whatever
        /// value it should hold must be written from outside the class.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Always yields 0 no matter what was registered; the sink stores no group or rate of its
        /// own, so every instance answers alike.
        /// </summary>
        public int ClientGroup
        {
            get {return 0;}
        }

        /// <summary>
        /// Always 0, like ClientGroup; a caller that reads this rate from the sink gets no
        /// configured value.
        /// </summary>
        public int UpdateRate
        {
            get {return 0;}
        }

        /// _IModelEvents_NotifyEventHandler
        public void Notify(int a, object b, object c, out int d)
        {
            // Notify and NotifyValue take out like the delegates, so a handler must assign d.
            // With no handler registered, d goes back to the source as 0.
            d = 0;
            // When several handlers are combined into this delegate, each one runs in order and
            // the d left by the last one is what returns to the source. An exception thrown by a
            // handler leaves Notify without a handled result.
            if (m_NotifyDelegate != null) m_NotifyDelegate(a, b, c, out d);
        }

        /// _IModelEvents_NotifyValueEventHandler
        public void NotifyValue(int a, uint b, object c, out int d)
        {
            // Same default as Notify, so an unhandled NotifyValue also reports 0 through d.
            d = 0;
            // Unlike Notify, the second argument arrives as an unsigned integer rather than an
            // object, so handlers see it typed as uint.
            if (m_NotifyValueDelegate != null) m_NotifyValueDelegate(a, b, c, out d);
        }

        /// _IModelEvents_BulkUpdateEventHandler
        public void BulkUpdate(uint a, uint b, ref uint c, ref object d, ref ushort e, ref _FILETIME f)
        {
            // No default is set here because every argument after b is ref: with no handler, c, d,
            // e and f go back to the caller exactly as they came in, while a handler may overwrite
            // any of them and those writes flow back to the source.
            if (m_BulkUpdateDelegate != null) m_BulkUpdateDelegate(a, b, ref c, ref d, ref e, ref f);
        }

        /// <summary>
        /// Internal, so only code in this assembly can build a sink; the assignments below set each
        /// field to the value the runtime would already give it.
        /// </summary>
        internal _IModelEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NotifyDelegate = null;
            m_NotifyValueDelegate = null;
            m_BulkUpdateDelegate = null;
        }
    }

    /// <summary>
    /// CLIENT_CODE
    /// </summary>
    public enum CLIENT_CODE
    {
        /// <summary>
        /// Values 0 to 3 are consecutive codes for the kind of client.
        /// </summary>
        CONTROLLER = 0x0,
        PERSISTENZ = 0x1,
        COMMUNICATION = 0x2,
        VISUALIZATION = 0x3,
        /// <summary>
        /// 0x400 and 0x1000 each occupy one bit outside the 0 to 3 range. For example,
        /// VISUALIZATION | BULK_CLIENT gives 0x403, and masking with 0x3 still recovers
        /// VISUALIZATION.
        /// </summary>
        BULK_CLIENT = 0x400,
        /// <summary>
        /// The enum has no Flags attribute, so a combined value such as 0x1003 has no matching
        /// name; Enum.ToString prints it as the number 4099 rather than as names.
        /// </summary>
        LAST_VALUES_ONLY = 0x1000,
    }

    /// <summary>
    /// EVENT_CODE
    /// </summary>
    public enum EVENT_CODE
    {
        /// <summary>
        /// The five alarm codes 0 to 4 share names with the Fire methods that carry DispIds 1 to 5,
        /// so each code is one less than the matching DispId. For example, PARAM_ALARM_HIGH is 3
        /// while FireParamAlarmHigh has DispId 4.
        /// </summary>
        PARAM_ALARM_TIMEOUT = 0x0,
        PARAM_ALARM_LOW = 0x1,
        PARAM_ALARM_LOW_LOW = 0x2,
        PARAM_ALARM_HIGH = 0x3,
        PARAM_ALARM_HIGH_HIGH = 0x4,
        /// <summary>
        /// 0x400 stands apart from both the alarm block and the 0x800 block, so a code can be told
        /// apart by range: below 0x400, exactly 0x400, or from 0x800 up.
        /// </summary>
        PARAM_CHANGED_VALUE = 0x400,
        /// <summary>
        /// From 0x800 to 0x807 the lowest bit separates the two kinds: even codes name object
        /// events and odd codes name the matching parameter events. For example, 0x804 is
        /// OBJECT_PREREMOVE and 0x805 is PARAM_PREREMOVE.
        /// </summary>
        OBJECT_CHANGED = 0x800,
        PARAM_CHANGED = 0x801,
        OBJECT_ADDED = 0x802,
        PARAM_ADDED = 0x803,
        OBJECT_PREREMOVE = 0x804,
        PARAM_PREREMOVE = 0x805,
        /// <summary>
        /// REMOVED codes sit two above their PREREMOVE partners, so code + 2 turns OBJECT_PREREMOVE
        /// (0x804) into OBJECT_REMOVED (0x806).
        /// </summary>
        OBJECT_REMOVED = 0x806,
        PARAM_REMOVED = 0x807,
    }

    /// <summary>
    /// EventMediatorClass
    /// </summary>
    [ComImport, Guid("4A2FA548-6DB4-11D3-BD68-00105A3185C3"), TypeLibType((short) 0x2)]
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_IModelEvents))]
    public class EventMediatorClass : IEventMediator, EventMediator, _IModelEvents_Event
    {
        /// <summary>
        /// FireParamAlarmTimeOut
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void FireParamAlarmTimeOut(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmLow
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void FireParamAlarmLow(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmLowLow
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void FireParamAlarmLowLow(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmHigh
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void FireParamAlarmHigh(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmHighHigh
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void FireParamAlarmHighHigh(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamChangedValue
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void FireParamChangedValue(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void FireParamChanged([MarshalAs(UnmanagedType.IUnknown)] object pQuelle);

        /// <summary>
        /// FireParamAdded
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void FireParamAdded([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireParamPreRemove
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void FireParamPreRemove([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireParamRemoved
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void FireParamRemoved([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireObjectChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void FireObjectChanged([MarshalAs(UnmanagedType.IUnknown)] object pQuelle);

        /// <summary>
        /// FireObjectAdded
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void FireObjectAdded([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireObjectPreRemove
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void FireObjectPreRemove([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireObjectRemoved
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void FireObjectRemoved([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireBulkUpdate
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void FireBulkUpdate();

        /// <summary>
        /// SetSystemUpdateRate
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void SetSystemUpdateRate(uint lUpdateRate);

        /// <summary>
        /// ClearBuffer
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void ClearBuffer();
    }

    /// <summary>
    /// FORMAT_CODE
    /// </summary>
    public enum FORMAT_CODE
    {
        /// <summary>
        /// Plain consecutive codes 0 to 3 with no bit meaning; NO_FORMAT is 0, so a
        /// zero-initialised field of this type reads as NO_FORMAT.
        /// </summary>
        NO_FORMAT = 0x0,
        FORMAT_CSV = 0x1,
        FORMAT_XML = 0x2,
        /// <summary>
        /// 0x3 is the highest defined value; any larger number cast to this type holds no named
        /// format.
        /// </summary>
        FORMAT_VALUE_XML = 0x3,
    }

    /// <summary>
    /// IEventMediator
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("4A2FA547-6DB4-11D3-BD68-00105A3185C3")]
    public interface IEventMediator
    {
        /// <summary>
        /// FireParamAlarmTimeOut
        /// </summary>
        [DispId(1)]
        void FireParamAlarmTimeOut(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmLow
        /// </summary>
        [DispId(2)]
        void FireParamAlarmLow(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmLowLow
        /// </summary>
        [DispId(3)]
        void FireParamAlarmLowLow(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmHigh
        /// </summary>
        [DispId(4)]
        void FireParamAlarmHigh(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamAlarmHighHigh
        /// </summary>
        [DispId(5)]
        void FireParamAlarmHighHigh(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamChangedValue
        /// </summary>
        [DispId(6)]
        void FireParamChangedValue(uint pQuelle, 
            [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// FireParamChanged
        /// </summary>
        [DispId(7)]
        void FireParamChanged([MarshalAs(UnmanagedType.IUnknown)] object pQuelle);

        /// <summary>
        /// FireParamAdded
        /// </summary>
        [DispId(8)]
        void FireParamAdded([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireParamPreRemove
        /// </summary>
        [DispId(9)]
        void FireParamPreRemove([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireParamRemoved
        /// </summary>
        [DispId(10)]
        void FireParamRemoved([MarshalAs(UnmanagedType.IUnknown)] object pParam);

        /// <summary>
        /// FireObjectChanged
        /// </summary>
        [DispId(11)]
        void FireObjectChanged([MarshalAs(UnmanagedType.IUnknown)] object pQuelle);

        /// <summary>
        /// FireObjectAdded
        /// </summary>
        [DispId(12)]
        void FireObjectAdded([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireObjectPreRemove
        /// </summary>
        [DispId(13)]
        void FireObjectPreRemove([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireObjectRemoved
        /// </summary>
        [DispId(14)]
        void FireObjectRemoved([MarshalAs(UnmanagedType.IUnknown)] object pObject);

        /// <summary>
        /// FireBulkUpdate
        /// </summary>
        [DispId(15)]
        void FireBulkUpdate();

        /// <summary>
        /// SetSystemUpdateRate
        /// </summary>
        [DispId(16)]
        void SetSystemUpdateRate(uint lUpdateRate);

        /// <summary>
        /// ClearBuffer
        /// </summary>
        [DispId(17)]
        void ClearBuffer();
    }

    /// <summary>
    /// IPersist
    /// </summary>
    [ComImport, InterfaceType((short) 1), Guid("0000010C-0000-0000-C000-000000000046")]
    public interface IPersist
    {
        /// <summary>
        /// GetClassID
        /// </summary>
        void GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// IPersistStream
    /// </summary>
    [ComImport, InterfaceType((short) 1), Guid("00000109-0000-0000-C000-000000000046")]
    public interface IPersistStream : IPersist
    {
        /// <summary>
        /// GetClassID
        /// </summary>
        new void GetClassID(out Guid pClassID);

        /// <summary>
        /// IsDirty
        /// </summary>
        void IsDirty();

        /// <summary>
        /// Load
        /// </summary>
        void Load(
            [In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// Save
        /// </summary>
        void Save(
            [In, MarshalAs(UnmanagedType.Interface)] IStream pstm, 
            [In] int fClearDirty);

        /// <summary>
        /// GetSizeMax
        /// </summary>
        void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    }

    /// <summary>
    /// ISChildObjectAdmin
    /// </summary>
    [ComImport, InterfaceType((short) 1), Guid("CD0079E0-DAD8-11D3-9846-00105A3C305E")]
    [TypeLibType((short) 0x40)]
    public interface ISChildObjectAdmin
    {
        /// <summary>
        /// ObjectColl
        /// </summary>
        [DispId(1)]
        void ObjectColl(
            [MarshalAs(UnmanagedType.Interface)] out ObjectCollection ppObjs);

        /// <summary>
        /// OwnChildName
        /// </summary>
        [DispId(3)]
        void OwnChildName(
            [In, MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
            out int Own);

        /// <summary>
        /// InsertObject
        /// </summary>
        [DispId(4)]
        void InsertObject(
            [In, MarshalAs(UnmanagedType.BStr)] string PathName, 
            [In, MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
            [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

        /// <summary>
        /// Object
        /// </summary>
        [DispId(5)]
        void Object(
            [In, MarshalAs(UnmanagedType.BStr)] string PathName, 
            [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

        /// <summary>
        /// ParameterColl
        /// </summary>
        [DispId(6)]
        void ParameterColl(
            [MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);

        /// <summary>
        /// InsertParameter
        /// </summary>
        [DispId(8)]
        void InsertParameter(
            [In, MarshalAs(UnmanagedType.BStr)] string PathName, 
            [In, MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
            [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// RemoveParameter
        /// </summary>
        [DispId(9)]
        void RemoveParameter(
            [In, MarshalAs(UnmanagedType.BStr)] string PathName);

        /// <summary>
        /// Parameter
        /// </summary>
        [DispId(10)]
        void Parameter(
            [In, MarshalAs(UnmanagedType.BStr)] string PathName, 
            [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// Clear
        /// </summary>
        [DispId(11)]
        void Clear();
    }
}

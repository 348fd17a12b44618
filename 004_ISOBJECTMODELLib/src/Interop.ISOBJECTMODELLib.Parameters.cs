/*
 * Declares the managed interop surface for a COM type library: three creatable classes (an object
 * collection, a parameter collection and a parameter), a quality enum, Windows-layout structs, an
 * event sink interface and delegates matching its callbacks. No member has a managed body; each is
 * extern with InternalCall, so the runtime forwards every call to the COM object. Constructing a
 * class with new makes the runtime call CoCreateInstance with that class's Guid. After that, calls
 * go through the class or through one of its interfaces. The event delegates reuse _FILETIME for
 * time stamps, so changing that struct's layout changes how events are marshaled.
 */
namespace ISOBJECTMODELLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// object only through the interfaces listed after the colon.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("AB96C8C7-6780-11D3-BD5F-00105A3185C3")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class ObjectCollectionClass : ISObjectCollection, ObjectCollection, ISObjectColl2
    {
        /// <summary>
        /// Add hands over an existing object as a raw IUnknown and receives its position through
        /// pInd. Insert, by contrast, takes a name and a CLSID string and returns an object.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.IUnknown), In] object pObj, out int pInd);
        /// <summary>
        /// Late-bound callers select methods by these DispId numbers, not by name. Keep each number
        /// as declared, even though the same operation has a different number in
        /// ParamCollectionClass.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObjectByIndex([In] int Index);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteObjectByName([MarshalAs(UnmanagedType.BStr), In] string PathName);
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Item([In] int Index);
        /// <summary>
        /// Count exposes only a getter, so the size changes only through Add, Insert and the Delete
        /// methods.
        /// </summary>
        [DispId(2)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([MarshalAs(UnmanagedType.BStr), In] string PathName, [MarshalAs(UnmanagedType.BStr), In] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetItemByName([MarshalAs(UnmanagedType.BStr), In] string PathName, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAll();
        /// <summary>
        /// ChangeName is the only method in this class without a DispId, so no dispatch number is
        /// fixed for it here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeName([MarshalAs(UnmanagedType.BStr), In] string strNameOld, [MarshalAs(UnmanagedType.BStr), In] string strNameNew);
    }

    /// <summary>
    /// Same shape as ObjectCollectionClass, but for parameters. Note that several DispIds differ
    /// from the object collection.
    /// </summary>
    [Guid("AB96C8C5-6780-11D3-BD5F-00105A3185C3")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParamCollectionClass : ISParamCollection, ParamCollection, ISParamColl2
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.IUnknown), In] object pParam, out int pInd);
        /// <summary>
        /// DeleteParameterByIndex is 6 and DeleteParameterByName is 5, the reverse of the object
        /// collection's 5 and 6. GetItemByName (9) and DeleteAll (10) also differ there, so copy
        /// numbers only from the matching interface.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteParameterByIndex([In] int Index);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteParameterByName([MarshalAs(UnmanagedType.BStr), In] string PathName);
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Item([In] int Index);
        [DispId(2)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.BStr), In] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetItemByName([MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeName([MarshalAs(UnmanagedType.BStr), In] string strNameOld, [MarshalAs(UnmanagedType.BStr), In] string strNameNew);
    }

    /// <summary>
    /// A single COM object that answers through five interfaces. The methods below come in pairs: a
    /// public virtual one and an explicit ISParameter2 one.
    /// </summary>
    [Guid("AB96C8C1-6780-11D3-BD5F-00105A3185C3")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParameterClass : ISParameter, Parameter, ISParameter2, ISParamProperties, IHelpInfo
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);
        /// <summary>
        /// The explicit ISParameter2 version serves calls made through an ISParameter2 reference.
        /// The public version serves calls on the class and on any other interface it matches
        /// implicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISParameter2.PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RelativePathName([In, MarshalAs(UnmanagedType.IUnknown)] object pPosition, [MarshalAs(UnmanagedType.BStr)] out string pRelPathName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISParameter2.RelativePathName([In, MarshalAs(UnmanagedType.IUnknown)] object pPosition, [MarshalAs(UnmanagedType.BStr)] out string pRelPathName);

        /// <summary>
        /// UnmanagedType.Struct marshals DefaultValue as a COM VARIANT, so it may be any value a
        /// VARIANT can hold, or null for an empty one.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string AccessPath, [In] int AccessRights, [In] ushort DataType, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISParameter2.Init([In, MarshalAs(UnmanagedType.BStr)] string AccessPath, [In] int AccessRights, [In] ushort DataType, [In, MarshalAs(UnmanagedType.Struct)] object DefaultValue);

        /// <summary>
        /// ParInfo returns through out parameters the same four values that Init takes, in the same
        /// order and with the same types.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ParInfo([MarshalAs(UnmanagedType.BStr)] out string AccessPath, out int AccessRights, out ushort DataType, [MarshalAs(UnmanagedType.Struct)] out object DefaultValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISParameter2.ParInfo([MarshalAs(UnmanagedType.BStr)] out string AccessPath, out int AccessRights, out ushort DataType, [MarshalAs(UnmanagedType.Struct)] out object DefaultValue);

        /// <summary>
        /// These properties are reachable only via an ISParameter2 cast; Name and Value also via ISParameter.
        /// </summary>
        extern string ISParameter2.Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern string ISParameter2.AccPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern object ISParameter2.Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        extern int ISParameter2.Tag { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern string ISParameter2.InteractionCLSID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern object ISParameter2.Value { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        extern string ISParameter.Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        extern object ISParameter.Value { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        extern string ISParameter2.Format { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ID has only a getter, so it cannot be assigned through ISParameter2.
        /// </summary>
        extern uint ISParameter2.ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern object ISParameter2.Min { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        extern object ISParameter2.Max { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// SetDefValue takes a data type and a default value, the last two arguments of Init,
        /// without an access path or rights.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDefValue(ushort DataType, [MarshalAs(UnmanagedType.Struct)] object DefValue);
        /// <summary>
        /// Each IntPtr is passed by value, so the callee receives that address and writes through
        /// it. The caller must pass the address of pointer-sized storage, for example from
        /// Marshal.AllocCoTaskMem(IntPtr.Size), not IntPtr.Zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueryAvailableProperties(out uint pdwCount, [Out] System.IntPtr ppPropertyIDs, [Out] System.IntPtr ppDescriptions, [Out] System.IntPtr ppvtDataTypes);
        /// <summary>
        /// pdwPropertyIDs is a ref to a blittable uint, so the address is passed directly. To
        /// supply dwCount IDs, pass ref ids[0] of a uint array holding at least dwCount elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParamProperties([In] uint dwCount, [In] ref uint pdwPropertyIDs, [Out] System.IntPtr ppvData, [Out] System.IntPtr ppErrors);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPropertyNames([In] uint dwCount, [In] ref uint pPropertyIDs, [Out] System.IntPtr ppNames, [Out] System.IntPtr ppErrors);
        /// <summary>
        /// These two look properties up by a name string, while GetParamProperties and
        /// GetPropertyNames use numeric IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] out object pValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPropertyValue([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Value);
    }

    /// <summary>
    /// The values fall in two bit ranges: quality in bits 6 and 7 (0x40, 0xC0) and limit in bits 0
    /// and 1 (0 to 3). They can therefore be combined, for example QUALITY_GOOD | LIMIT_LOW = 0xC1.
    /// </summary>
    public enum QUALITY_CODE
    {
        /// <summary>
        /// QUALITY_BAD, SUBQUAL_NONSPECIFIC and LIMIT_UNLIMITED all equal 0. For that reason
        /// ToString or a switch on 0 cannot tell them apart.
        /// </summary>
        QUALITY_BAD = 0,
        QUALITY_UNCERTAIN = 0x40,
        QUALITY_GOOD = 0xc0,
        SUBQUAL_NONSPECIFIC = 0,
        LIMIT_UNLIMITED = 0,
        LIMIT_LOW = 1,
        LIMIT_HIGH = 2,
        LIMIT_CONSTANT = 3
    }

    /// <summary>
    /// Mirrors the Windows FILETIME layout, low half first. The 64-bit value is (dwHighDateTime
    /// &lt;&lt; 32) | dwLowDateTime, for example high 1 and low 2 give 4294967298.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    /// <summary>
    /// ComVisible(false) hides these delegates from COM. Their parameter lists match the
    /// _IModelEvents methods of the same name, so a handler receives exactly what the callback
    /// receives.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IModelEvents_BulkUpdateEventHandler([In] uint dwTransId, [In] uint dwCount, [In] ref uint pSource, [In, MarshalAs(UnmanagedType.Struct)] ref object pValues, [In] ref ushort pQualities, [In] ref _FILETIME pTimeStamps);

    [ComVisible(false)]
    public delegate void _IModelEvents_NotifyEventHandler([In] int EventCode, [In, MarshalAs(UnmanagedType.IUnknown)] object Quelle, [In, MarshalAs(UnmanagedType.Struct)] object Info, out int ReturnWert);

    [ComVisible(false)]
    public delegate void _IModelEvents_NotifyValueEventHandler([In] int EventCode, [In] uint Quelle, [In, MarshalAs(UnmanagedType.Struct)] object Info, out int ReturnWert);

    /// <summary>
    /// Pack 8 with a single long gives an 8-byte struct with no padding. Only the 64-bit QuadPart
    /// view is exposed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _LARGE_INTEGER
    {
        public long QuadPart;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _ULARGE_INTEGER
    {
        public ulong QuadPart;
    }

    /// <summary>
    /// Because this is an IUnknown-only interface, calls bind by vtable slot in declaration order:
    /// the ClientGroup getter, Notify, NotifyValue, BulkUpdate, then the UpdateRate getter, after
    /// the three IUnknown slots. Reordering members changes which native slot each one calls.
    /// </summary>
    [ComImport]
    [Guid("4A2FA549-6DB4-11D3-BD68-00105A3185C3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IModelEvents
    {
        [DispId(1)]
        int ClientGroup { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Notify([In] int EventCode, [In, MarshalAs(UnmanagedType.IUnknown)] object Quelle, [In, MarshalAs(UnmanagedType.Struct)] object Info, out int ReturnWert);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyValue([In] int EventCode, [In] uint Quelle, [In, MarshalAs(UnmanagedType.Struct)] object Info, out int ReturnWert);
        /// <summary>
        /// Each ref parameter is marshaled as one element, and nothing in the signature links its
        /// length to dwCount. pValues goes through VARIANT conversion as a single object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BulkUpdate([In] uint dwTransId, [In] uint dwCount, [In] ref uint pSource, [In, MarshalAs(UnmanagedType.Struct)] ref object pValues, [In] ref ushort pQualities, [In] ref _FILETIME pTimeStamps);
        [DispId(2)]
        int UpdateRate { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Follows the Windows STATSTG layout, with pwcsName marshaled as a pointer to a UTF-16 string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct tagSTATSTG
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwcsName;
        public uint type;
        /// <summary>
        /// With Pack 8, cbSize needs 8-byte alignment. On 64-bit, pwcsName takes 8 bytes, type sits
        /// at offset 8, and cbSize starts at 16 after 4 bytes of padding. On 32-bit it starts at 8.
        /// </summary>
        public _ULARGE_INTEGER cbSize;
        public _FILETIME mtime;
        public _FILETIME ctime;
        public _FILETIME atime;
        public uint grfMode;
        public uint grfLocksSupported;
        public System.Guid clsid;
        public uint grfStateBits;
        public uint reserved;
    }
}

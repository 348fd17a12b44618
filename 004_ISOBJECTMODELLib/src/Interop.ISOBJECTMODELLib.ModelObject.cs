namespace ISOBJECTMODELLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ISParameter2 Schnittstelle 
    /// </summary>
    [ComImport()]
    [Guid("BDBB06E0-B3BB-11D4-9921-00105A3C305E")]
    [TypeLibType(((short)(4160)))]
    public interface ISParameter2 : ISParameter {
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Name - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(1)]
        string Name {
            // ISParameter2 carries no InterfaceType attribute, so it is treated as dual. Its
            // members take vtable slots after the IDispatch methods, in the order they are
            // declared. The getter comes first and the setter second. Reordering any accessor or
            // member here would make every later call land in the wrong native slot.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 1 with the getter, so late-bound callers tell them apart by
            // property-put versus property-get rather than by id. A null string is passed as a
            // null BSTR, and the native side decides whether that is accepted.
            [DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: AccPath - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(2)]
        string AccPath {
            // AccPath keeps the same getter-then-setter slot order as Name. Its DispId 2 has to
            // match the type library so that late-bound access reaches the same member.
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is copied into a new BSTR for the call, so changing the managed string
            // afterwards has no effect on the stored path.
            [DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Parent - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(3)]
        object Parent {
            // Parent is returned as a raw IUnknown wrapped in a runtime callable wrapper. Callers
            // cast it to the interface they need, which performs a QueryInterface, and that cast
            // throws if the parent does not support the interface.
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A managed object assigned here that is not itself a COM object is handed over
            // through a COM callable wrapper. The native side then holds a reference that keeps
            // the managed object alive.
            [DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: PathName - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PathName(
                        [MarshalAs(UnmanagedType.BStr)] out string pPathName);
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: RelativePathName - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RelativePathName(
                        [In()] [MarshalAs(UnmanagedType.IUnknown)] object pPosition, 
                        [MarshalAs(UnmanagedType.BStr)] out string pRelPathName);
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Init - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string AccessPath, 
                        [In()] int AccessRights, 
                        [In()] ushort DataType, 
                        [In()] [MarshalAs(UnmanagedType.Struct)] object DefaultValue);
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: ParInfo - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ParInfo(
                        [MarshalAs(UnmanagedType.BStr)] out string AccessPath, 
                        out int AccessRights, 
                        out ushort DataType, 
                        [MarshalAs(UnmanagedType.Struct)] out object DefaultValue);
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Tag - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(8)]
        int Tag {
            // Tag is marshalled as a plain 32-bit signed integer with no conversion. Values
            // outside the int range cannot be passed.
            [DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes its value by value, so there is no ownership to manage. It still
            // has to follow the getter to keep the vtable order.
            [DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: InteractionCLSID - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(9)]
        string InteractionCLSID {
            // InteractionCLSID is exchanged as a string, not as a Guid. Any formatting or
            // validation of the class id happens on the native side.
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The string is passed through unchanged as a BSTR. Assigning null sends a null BSTR.
            [DispId(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Value - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(10)]
        object Value {
            // Value is marshalled as a VARIANT. The managed type chosen decides the variant type,
            // for example int becomes VT_I4, double becomes VT_R8, string becomes VT_BSTR and null
            // becomes VT_EMPTY.
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Because the variant type follows the managed type, writing 5 (int) and 5.0 (double)
            // reaches the native side as different variant types. Any range or type check applies
            // to what arrives there.
            [DispId(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Format - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(12)]
        string Format {
            // Format is a string property here. It is distinct from the uint Format on
            // ISPersistFormattedStream, which has a different type and meaning.
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting Format uses DispId 12 for late-bound callers. The slot position still
            // follows declaration order.
            [DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: ID - Lesezugriff - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(13)]
        uint ID {
            // ID has only a getter, so this member takes a single vtable slot. Adding a setter
            // would shift every member declared after it.
            [DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Min - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(14)]
        object Min {
            // Min is a VARIANT like Value. Reading it yields whatever managed type the returned
            // variant type maps to, so callers should not assume it matches the type of Value.
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Min and Max are set separately. Nothing in this declaration orders or checks them
            // against each other or against Value.
            [DispId(14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: Max - R/W - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(15)]
        object Max {
            // Max keeps its getter before its setter to match the native slot order. Its DispId 15
            // follows DispId 14 of Min.
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Like Min, the bound is passed as a VARIANT whose type comes from the managed value
            // assigned.
            [DispId(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Parameter-Schnittstelle _ISParameter: SetDefValue - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDefValue(
                        ushort DataType, 
                        [MarshalAs(UnmanagedType.Struct)] object DefValue);
    }
    
    /// <summary>
    /// ISPersistFormattedStream Schnittstelle 
    /// </summary>
    [ComImport()]
    [Guid("59C7282B-EB68-11D3-A76F-0060087AB05A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISPersistFormattedStream : IPersistStream {
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: GetClassID - (Unterstützung seit Version 2.1)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetClassID(
                        out System.Guid pClassID);
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: IsDirty - (Unterstützung seit Version 2.1)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IsDirty();
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: Load - (Unterstützung seit Version 2.1)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Load(
                        [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: Save - (Unterstützung seit Version 2.1)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save(
                        [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
                        [In()] int fClearDirty);
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: GetSizeMax - (Unterstützung seit Version 2.1)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSizeMax(
                        out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// ISPersistFormattedStream-Schnittstelle: Format - R/W - (Unterstützung seit Version 2.1)
        /// </summary>
        [DispId(1610809344)]
        uint Format {
            // ISPersistFormattedStream is IUnknown-only, so calls go strictly by vtable slot and
            // DispId has no effect. This getter sits directly after GetSizeMax. The base
            // IPersistStream methods are declared again above it because .NET does not place
            // inherited COM interface methods into the derived vtable.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter must follow the getter. Together they take the two slots after the
            // inherited IPersistStream methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// Sequential byte stream access of the COM ISequentialStream interface.
    /// </summary>
    [ComImport()]
    [Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISequentialStream {
        
        /// <summary>
        /// used in place of ISequentialStream::Read()
        /// </summary><param name="pv">
        /// [out] Buffer to store the read bytes in.
        /// </param><param name="cb">
        /// [in] Number of bytes to read.
        /// </param><param name="pcbRead">
        /// [out] Number of bytes read.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteRead(
                        out byte pv, 
                        [In()] uint cb, 
                        out uint pcbRead);

        /// <summary>
        /// used in place of ISequentialStream::Write()
        /// </summary><param name="pv">
        /// [in] Buffer containing bytes to write.
        /// </param><param name="cb">
        /// [in] Number of bytes to write.
        /// </param><param name="pcbWritten">
        /// [out] Number of bytes written.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteWrite(
                        [In()] ref byte pv, 
                        [In()] uint cb, 
                        out uint pcbWritten);
    }
    
    /// <summary>
    /// Represents the IStream COM interface.
    /// </summary>
    [ComImport()]
    [Guid("0000000C-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStream : ISequentialStream {
        
        /// <summary>
        /// used in place of ISequentialStream::Read()
        /// </summary><param name="pv">
        /// [out] Buffer to store the read bytes in.
        /// </param><param name="cb">
        /// [in] Number of bytes to read.
        /// </param><param name="pcbRead">
        /// [out] Number of bytes read.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteRead(
                        out byte pv, 
                        [In()] uint cb, 
                        out uint pcbRead);
        
        /// <summary>
        /// used in place of ISequentialStream::Write()
        /// </summary><param name="pv">
        /// [in] Buffer containing bytes to write.
        /// </param><param name="cb">
        /// [in] Number of bytes to write.
        /// </param><param name="pcbWritten">
        /// [out] Number of bytes written.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteWrite(
                        [In()] ref byte pv, 
                        [In()] uint cb, 
                        out uint pcbWritten);
        
        /// <summary>
        /// Used in place of IStream::Seek()
        /// </summary><param name="dlibMove">
        /// [in] Value to specifying the offset to use with dwOrigin.
        /// </param><param name="dwOrigin">
        /// [in] Specifies the origin of the seek operation: Beginning = 0, Current = 1 and End = 2.
        /// </param><param name="plibNewPosition">
        /// [out] Cursor position relative to beginning of stream.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteSeek(
                        [In()] _LARGE_INTEGER dlibMove, 
                        [In()] uint dwOrigin, 
                        out _ULARGE_INTEGER plibNewPosition);
        
        /// <summary>
        /// Changes the size of this stream object.
        /// </summary><param name="libNewSize">
        /// [in] New size of the stream object.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSize(
                        [In()] _ULARGE_INTEGER libNewSize);
        
        /// <summary>
        /// Copies a specified number of bytes from the current seek pointer in the stream to the current seek pointer in another stream.
        /// </summary><param name="pstm">
        /// [in] Destination stream.
        /// </param><param name="cb">
        /// [in] Number of bytes to copy from the current seek pointer in the stream.
        /// </param><param name="pcbRead">
        /// [out] Actual number of bytes read from the source.
        /// </param><param name="pcbWritten">
        /// [out] Number of bytes written to the destination.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoteCopyTo(
                        [In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
                        [In()] _ULARGE_INTEGER cb, out _ULARGE_INTEGER pcbRead, out _ULARGE_INTEGER pcbWritten);
        
        /// <summary>
        /// Ensures that any changes made to a stream object that is open in transacted mode are reflected in the parent storage.
        /// </summary><param name="grfCommitFlags">
        /// [in] Specifies how the changes made in the stream object are to be committed.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Commit(
                        [In()] uint grfCommitFlags);
        
        /// <summary>
        /// Discards all changes that have been made to a stream object that is open in transacted mode since the last call to Commit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Revert();
        
        /// <summary>
        /// Restricts access to a specified range of bytes in the stream.
        /// </summary><param name="libOffset">
        /// [in] Specifies the byte offset for the beginning of the range.
        /// </param><param name="cb">
        /// [in] Specifies the length of the range, in bytes, to be restricted.
        /// </param><param name="dwLockType">
        /// [in] Specifies the requested restrictions on accessing the range.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LockRegion(
                        [In()] _ULARGE_INTEGER libOffset, 
                        [In()] _ULARGE_INTEGER cb, 
                        [In()] uint dwLockType);
        
        /// <summary>
        /// Removes the access restriction on a range of bytes previously restricted with LockRegion.
        /// </summary><param name="libOffset">
        /// [in] Specifies the byte offset for the beginning of the range.
        /// </param><param name="cb">
        /// [in] Specifies, in bytes, the length of the range to be restricted.
        /// </param><param name="dwLockType">
        /// [in] Specifies the access restrictions previously placed on the range.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnlockRegion(
                        [In()] _ULARGE_INTEGER libOffset, 
                        [In()] _ULARGE_INTEGER cb, 
                        [In()] uint dwLockType);
        
        /// <summary>
        /// Retrieves the STATSTG structure for this stream.
        /// </summary><param name="pstatstg">
        /// [out] STATSTG structure where this method places information about this stream.
        /// </param><param name="grfStatFlag">
        /// [in] Members in the STATSTG structure that this method does not return, thus saving some memory allocation operations.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stat(
                        out tagSTATSTG pstatstg, 
                        [In()] uint grfStatFlag);
        
        /// <summary>
        /// Creates a new stream object with its own seek pointer that references the same bytes as the original stream.
        /// </summary><param name="ppstm">
        /// [out] The new stream object.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone(
                        [MarshalAs(UnmanagedType.Interface)] out IStream ppstm);
    }
    /// <summary>
    /// These values are exchanged with the native library as plain integers. Each name must keep
    /// its number (0, 1, 2), or stored and native modes will no longer match.
    /// </summary>
    public enum MODE_VALUES {
        
        /// <summary>
        /// MODE_STANDARD = 0
        /// </summary>
        MODE_STANDARD = 0,
        
        /// <summary>
        /// MODE_INVISIBLE = 1
        /// </summary>
        MODE_INVISIBLE = 1,
        
        /// <summary>
        /// MODE_INTERN = 2
        /// </summary>
        MODE_INTERN = 2,
    }
    /// <summary>
    /// This ComImport class creates the native object through the CLSID given in its Guid. Every
    /// member is extern, so no managed code runs and each call is forwarded to the COM object.
    /// Public members cover ISModelObject and ModelObject. ISModelObject2 and most of
    /// ISChildObjectAdmin are implemented explicitly, because each COM interface has its own
    /// vtable.
    /// </summary>
    [ComImport()]
    [Guid("AB96C8BF-6780-11D3-BD5F-00105A3185C3")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModelObjectClass : ISModelObject, ModelObject, ISModelObject2, ISChildObjectAdmin, IHelpInfo {
        
        /// <summary>
        /// ModelObject-Klasse: ParameterColl - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ParameterColl(
                        [MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);
        
        /// <summary>
        /// ModelObject-Klasse: ObjectColl - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ObjectColl(
                        [MarshalAs(UnmanagedType.Interface)] ref ObjectCollection ppObjs);
        
        /// <summary>
        /// ModelObject-Klasse: InsertParameter - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InsertParameter(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string PathName, 
                        [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
                        [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// ModelObject-Klasse: RemoveParameter - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveParameter(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string PathName);

        /// <summary>
        /// ModelObject-Klasse: Parameter - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Parameter(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string PathName, 
                        [MarshalAs(UnmanagedType.IUnknown)] ref object ppPar);
        
        /// <summary>
        /// ModelObject-Klasse: InsertObject - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InsertObject(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string PathName, 
                        [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
                        [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);
        
        /// <summary>
        /// ModelObject-Klasse: Object - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Object(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string PathName, 
                        [MarshalAs(UnmanagedType.IUnknown)] ref object ppObj);
        
        /// <summary>
        /// ModelObject-Schnittstelle: PathName - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PathName(
                        [MarshalAs(UnmanagedType.BStr)] out string pPathName);
        
        /// <summary>
        /// ModelObject-Klasse: Clear - (Unterstützung seit Version 2.0)
        /// </summary>
        [DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Name is reachable only through an ISModelObject2 reference. A cast to that interface
        /// triggers a QueryInterface on the native object.
        /// </summary>
        extern string ISModelObject2.Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// AccPath follows the same explicit-implementation rule and is reached only via
        /// ISModelObject2.
        /// </summary>
        extern string ISModelObject2.AccPath {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Parent is exchanged as IUnknown in both directions. A returned value must be cast to a
        /// concrete interface before use.
        /// </summary>
        extern object ISModelObject2.Parent {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Tag is passed as a plain 32-bit int with no conversion.
        /// </summary>
        extern int ISModelObject2.Tag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Separator is a string exchanged as a BSTR. The native side decides how it is used when
        /// resolving path names.
        /// </summary>
        extern string ISModelObject2.Separator {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ParameterColl is declared with ref, not out. The caller's current reference is passed in
        /// and may be replaced, so the variable must be assigned before the call, and null is
        /// allowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.ParameterColl([MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);
        
        /// <summary>
        /// ObjectColl uses ref like ParameterColl, so the caller's variable must be assigned before
        /// the call and is overwritten by the returned collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.ObjectColl([MarshalAs(UnmanagedType.Interface)] ref ObjectCollection ppObjs);
        
        /// <summary>
        /// The created parameter comes back as IUnknown. The caller casts it to ISParameter2 or
        /// another interface, and that cast throws if the interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.InsertParameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// A path that cannot be resolved surfaces as a COMException carrying the native HRESULT,
        /// because failure codes are turned into exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.RemoveParameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName);

        /// <summary>
        /// Lookup failures are reported through the HRESULT and raised as an exception, so callers
        /// should not expect a null result in that case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.Parameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppPar);

        /// <summary>
        /// InsertObject mirrors InsertParameter, taking a path and a CLSID string and returning
        /// IUnknown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.InsertObject([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

        /// <summary>
        /// The looked-up object is returned as IUnknown. The caller is responsible for casting it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.Object([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppObj);

        /// <summary>
        /// The path is returned through an out BSTR, which is freed once it has been copied into a
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);
        
        /// <summary>
        /// This indexer maps to a COM property that takes an IUnknown argument. Each access makes a
        /// native call, and the result is not cached.
        /// </summary>
        extern string ISModelObject2.this[[In()] [MarshalAs(UnmanagedType.IUnknown)] object pObj] {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Clear is routed through the ISModelObject2 vtable. Calls made through ModelObjectClass
        /// directly use the public Clear instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISModelObject2.Clear();
        
        /// <summary>
        /// ID is read-only and unsigned, so a value above int.MaxValue needs a uint or a wider
        /// type.
        /// </summary>
        extern uint ISModelObject2.ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ISChildObjectAdmin has its own vtable, so ObjectColl is declared again for it even
        /// though the public one exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.ObjectColl([MarshalAs(UnmanagedType.Interface)] out ObjectCollection ppObjs);
        
        /// <summary>
        /// ModelObject-Klasse: OwnChildName - (Unterstützung seit Version 2.0)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OwnChildName(
                        [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, 
                        out int Own);

        /// <summary>
        /// This is the ISChildObjectAdmin slot for InsertObject. The signature must match that
        /// interface exactly, or the call is routed to the wrong slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.InsertObject([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

        /// <summary>
        /// Object is repeated for ISChildObjectAdmin for the same reason: each interface needs its
        /// own slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.Object([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

        /// <summary>
        /// The ref semantics match ISModelObject2.ParameterColl, so the caller's variable must be
        /// assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.ParameterColl([MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);

        /// <summary>
        /// The parameter is returned as IUnknown and must be cast by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.InsertParameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// A missing path raises an exception from the returned HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.RemoveParameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName);

        /// <summary>
        /// Parameter is repeated here only to fill the ISChildObjectAdmin vtable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.Parameter([In()] [MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

        /// <summary>
        /// Clear on ISChildObjectAdmin is a separate slot from the public Clear and
        /// ISModelObject2.Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ISChildObjectAdmin.Clear();
    }
}

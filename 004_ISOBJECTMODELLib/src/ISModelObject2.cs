/*
 * Declares the extended model-object interface, adding name, access path, parent, tag, separator,
 * a relative-path indexer and an ID to the members of ISModelObject. COM vtables are laid out by
 * declaration order and do not follow .NET interface inheritance. So every base member is
 * redeclared with new at the slot the native type expects, with the five properties placed first.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("BDBB06E1-B3BB-11D4-9921-00105A3C305E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISModelObject2 : ISModelObject
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		string AccPath
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Parent is marshaled as a bare IUnknown, so callers must cast or query it for whatever
		/// interface they need.
		/// </summary>
		[DispId(3)]
		object Parent
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(4)]
		int Tag
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		string Separator
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		new void ParameterColl([MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);

		[DispId(7)]
		new void ObjectColl([MarshalAs(UnmanagedType.Interface)] ref ObjectCollection ppObjs);

		[DispId(8)]
		new void InsertParameter([In][MarshalAs(UnmanagedType.BStr)] string PathName, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

		[DispId(9)]
		new void RemoveParameter([In][MarshalAs(UnmanagedType.BStr)] string PathName);

		[DispId(10)]
		new void Parameter([In][MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppPar);

		[DispId(11)]
		new void InsertObject([In][MarshalAs(UnmanagedType.BStr)] string PathName, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

		[DispId(12)]
		new void Object([In][MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppObj);

		[DispId(13)]
		new void PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);

		/// <summary>
		/// IndexerName exposes this indexer under the member name RelativePathName. It takes any
		/// COM object as its key and returns a BSTR, so C# callers write obj[other].
		/// </summary>
		[IndexerName("RelativePathName")]
		[DispId(14)]
		string this[[In][MarshalAs(UnmanagedType.IUnknown)] object pObj]
		{
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(15)]
		new void Clear();

		/// <summary>
		/// ID is read-only and is declared last, after Clear, so it takes the final vtable slot at
		/// DispId 16.
		/// </summary>
		[DispId(16)]
		uint ID
		{
			[DispId(16)]
			get;
		}
	}
}

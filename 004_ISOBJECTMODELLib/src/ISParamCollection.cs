/*
 * Declares the dual interface of a native parameter collection. It offers access by index or name,
 * Add, Insert by class ID, and deletion by name, by index or of all entries.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AB96C8C4-6780-11D3-BD5F-00105A3185C3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISParamCollection
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object Item([In] int Index);

		[DispId(2)]
		int Count { get; }

		[DispId(4)]
		void Add([In][MarshalAs(UnmanagedType.IUnknown)] object pParam, out int pInd);

		/// <summary>
		/// Delete-by-name has DispId 5 and delete-by-index has 6, the reverse of the object
		/// collection. Late-bound callers must not assume the two interfaces share numbers.
		/// </summary>
		[DispId(5)]
		void DeleteParameterByName([In][MarshalAs(UnmanagedType.BStr)] string PathName);

		[DispId(6)]
		void DeleteParameterByIndex([In] int Index);

		[DispId(7)]
		void Insert([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

		[DispId(9)]
		void GetItemByName([In][MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

		[DispId(10)]
		void DeleteAll();
	}
}

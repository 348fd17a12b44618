/*
 * Declares the dual interface of a native object collection. Items can be reached by index or path
 * name, added, inserted by class ID, and deleted one at a time or all at once.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	/// <summary>
	/// DispIds skip 3, 9 and 10; keep the gaps, because late-bound callers dispatch by these
	/// numbers.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AB96C8C6-6780-11D3-BD5F-00105A3185C3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISObjectCollection
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object Item([In] int Index);

		[DispId(2)]
		int Count { get; }

		/// <summary>
		/// Add reports through pInd the position the object received, which the caller can then
		/// pass to Item or DeleteObjectByIndex.
		/// </summary>
		[DispId(4)]
		void Add([In][MarshalAs(UnmanagedType.IUnknown)] object pObj, out int pInd);

		[DispId(5)]
		void DeleteObjectByIndex([In] int Index);

		[DispId(6)]
		void DeleteObjectByName([In][MarshalAs(UnmanagedType.BStr)] string PathName);

		[DispId(7)]
		void Insert([In][MarshalAs(UnmanagedType.BStr)] string PathName, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

		[DispId(8)]
		void GetItemByName([In][MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

		[DispId(11)]
		void DeleteAll();
	}
}

/*
 * Declares the COM dual interface for a model object: it reaches its parameter and child-object
 * collections, inserts, looks up and removes entries by path name, and reports its own path. Calls
 * go either through the vtable in declaration order or through IDispatch by DispId, so both the
 * order and the numbers must match the native type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AB96C8BE-6780-11D3-BD5F-00105A3185C3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISModelObject
	{
		[DispId(6)]
		void ParameterColl([MarshalAs(UnmanagedType.Interface)] ref ParamCollection ppPars);

		[DispId(7)]
		void ObjectColl([MarshalAs(UnmanagedType.Interface)] ref ObjectCollection ppObjs);

		[DispId(8)]
		void InsertParameter([In][MarshalAs(UnmanagedType.BStr)] string PathName, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppPar);

		[DispId(9)]
		void RemoveParameter([In][MarshalAs(UnmanagedType.BStr)] string PathName);

		/// <summary>
		/// Parameter and Object take the result slot by ref, so the caller supplies the reference
		/// and receives the found item in it. The Insert methods use out instead.
		/// </summary>
		[DispId(10)]
		void Parameter([In][MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppPar);

		[DispId(11)]
		void InsertObject([In][MarshalAs(UnmanagedType.BStr)] string PathName, [In][MarshalAs(UnmanagedType.BStr)] string bstrClsid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObj);

		[DispId(12)]
		void Object([In][MarshalAs(UnmanagedType.BStr)] string PathName, [MarshalAs(UnmanagedType.IUnknown)] ref object ppObj);

		[DispId(13)]
		void PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);

		[DispId(15)]
		void Clear();
	}
}

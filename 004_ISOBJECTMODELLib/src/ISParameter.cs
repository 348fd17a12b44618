/*
 * Declares the dual interface of a single parameter. It covers the parameter's name, value, full
 * and relative path, and an Init/ParInfo pair. Init takes an access path, access rights, data type
 * and default value, and ParInfo returns the same four items as out values.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("AB96C8C0-6780-11D3-BD5F-00105A3185C3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISParameter
	{
		[DispId(5)]
		void PathName([MarshalAs(UnmanagedType.BStr)] out string pPathName);

		[DispId(11)]
		void RelativePathName([In][MarshalAs(UnmanagedType.IUnknown)] object pPosition, [MarshalAs(UnmanagedType.BStr)] out string pRelPathName);

		/// <summary>
		/// Declaration order here does not follow DispId order. The vtable is built from
		/// declaration order, so reordering these members would break early-bound calls.
		/// </summary>
		[DispId(6)]
		void Init([In][MarshalAs(UnmanagedType.BStr)] string AccessPath, [In] int AccessRights, [In] ushort DataType, [In][MarshalAs(UnmanagedType.Struct)] object DefaultValue);

		[DispId(7)]
		void ParInfo([MarshalAs(UnmanagedType.BStr)] out string AccessPath, out int AccessRights, out ushort DataType, [MarshalAs(UnmanagedType.Struct)] out object DefaultValue);

		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(10)]
		object Value { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
	}
}

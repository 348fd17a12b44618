/*
 * Declares an IUnknown-only interface for listing, reading and writing parameter properties,
 * either by numeric ID or by name. It has no DispIds and can be reached only through its vtable.
 * The ID-based methods pass native arrays through raw IntPtr slots, which managed callers must
 * marshal by hand. ComConversionLoss marks that this type information could not be carried over as
 * managed types.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("62463830-9068-11D3-BD8C-00105A3185C3"), ComConversionLoss]
	public interface ISParamProperties
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void QueryAvailableProperties(out uint pdwCount, [Out] IntPtr ppPropertyIDs, [Out] IntPtr ppDescriptions, [Out] IntPtr ppvtDataTypes);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetParamProperties([In] uint dwCount, [In] ref uint pdwPropertyIDs, [Out] IntPtr ppvData, [Out] IntPtr ppErrors);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetPropertyNames([In] uint dwCount, [In] ref uint pPropertyIDs, [Out] IntPtr ppNames, [Out] IntPtr ppErrors);

		/// <summary>
		/// The name-based pair marshals values as VARIANTs, so a boxed primitive, a string or a COM
		/// object can pass through.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetPropertyValue([In][MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] out object pValue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetPropertyValue([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.Struct)] object Value);
	}
}

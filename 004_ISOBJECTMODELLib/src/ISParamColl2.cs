/*
 * Declares a one-method dual interface whose ChangeName hands an old and a new name, both
 * marshaled as BSTRs, to the native parameter collection.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ISOBJECTMODELLib
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("480C33B3-AB74-11D5-A917-0060087AB05A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ISParamColl2
	{
		[DispId(1)]
		void ChangeName([In][MarshalAs(UnmanagedType.BStr)] string strNameOld, [In][MarshalAs(UnmanagedType.BStr)] string strNameNew);
	}
}

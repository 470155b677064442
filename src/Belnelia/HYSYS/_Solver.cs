/*
 * Declares the _Solver COM interface over _IViewable, with the BSTR property name as its default
 * member at dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	[Guid("EF0D84B0-AE89-11CF-B003-B4669D109881")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Solver : _IViewable
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

/*
 * Declares the _TeeOp COM interface over _IOperation, with the BSTR property name as its default
 * member at dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	[Guid("A0854061-C304-11CF-A7A9-B466A40A9881")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _TeeOp : _IOperation
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

/*
 * Declares the _v110_BasisManager COM interface over _IViewable, with name as its default BSTR
 * member at dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	[Guid("DFC1C590-AE9F-11CF-8EB2-0020AF119B90")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _v110_BasisManager : _IViewable
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

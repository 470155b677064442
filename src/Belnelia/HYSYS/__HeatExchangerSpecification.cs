/*
 * Declares the __HeatExchangerSpecification COM interface over _IViewable; its BSTR property name
 * is the default member at dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	[Guid("984E99B8-A769-11CF-AFF3-B4669D109881")]
	[DefaultMember("name")]
	[ComImport()]
	public interface __HeatExchangerSpecification : _IViewable
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

/*
 * Declares a chain of COM interfaces: _Valve extends _IOperation, and _Valve1 through _Valve5 each
 * extend the one before. Every level redeclares the string property name at dispatch ID 0 as its
 * default member. The same name is therefore reachable through whichever level a caller casts to.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	/// <summary>
	/// The GUID must equal the interface ID in the COM type library, or casting a COM object to
	/// this interface fails.
	/// </summary>
	[Guid("A19FD300-B048-11D0-B12A-080009B37DAC")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve1 : _Valve
	{
        /// <summary>
        /// The name string crosses the COM boundary as a BSTR in both directions.
        /// </summary>
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[Guid("FDB10900-4F5C-11D3-8CA4-0090271C82FF")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve2 : _Valve1
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[Guid("A62219D6-90C3-11D5-803D-0090271CEA01")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve3 : _Valve2
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[Guid("7DDEB2EB-D830-4D05-AB6F-0AFAAEBB8F16")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve4 : _Valve3
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[Guid("BA55EEC5-936D-4419-B134-EBBE62A38315")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve5 : _Valve4
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[Guid("BCA30036-BCC3-11CF-B026-B4669D109881")]
	[DefaultMember("name")]
	[ComImport()]
	public interface _Valve : _IOperation
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

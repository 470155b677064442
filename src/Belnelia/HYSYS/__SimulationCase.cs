/*
 * Declares the __SimulationCase COM interface over _SimulationCase4, redeclaring name as the
 * default member at dispatch ID 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	[Guid("54C9DE14-7BC6-11D1-A1B7-080009B07D11")]
	[DefaultMember("name")]
	[ComImport()]
	public interface __SimulationCase : _SimulationCase4
	{
        [DispId(0)]
		string name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
}

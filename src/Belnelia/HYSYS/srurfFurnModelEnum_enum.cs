using System;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	// This enum will be Int32 to be equivalent to the VB enum from which it originated
	[TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90","Belnelia.HYSYS.srurfFurnModelEnum_enum")]
	public enum srurfFurnModelEnum_enum
	{
		/// <summary>
		/// Numeric values are passed straight to the simulator, so they must stay 0, 1 and 2.
		/// </summary>
		rfEmpiricalKinetic = 0,
		rfThermodynamic = 1,
		rfOutletKnown = 2
	}
}

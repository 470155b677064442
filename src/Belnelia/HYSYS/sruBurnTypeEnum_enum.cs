using System;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	// This enum will be Int32 to be equivalent to the VB enum from which it originated
	[TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90","Belnelia.HYSYS.sruBurnTypeEnum_enum")]
	public enum sruBurnTypeEnum_enum
	{
		/// <summary>
		/// Values are Int32 and must equal the simulator's constants, since they cross COM
		/// unchanged.
		/// </summary>
		Equilibrium = 0,
		AcidGasOrder = 1,
		FuelGasOrder = 2
	}
}

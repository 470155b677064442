using System;
using System.Runtime.InteropServices;
namespace Belnelia.HYSYS
{
	// This enum will be Int32 to be equivalent to the VB enum from which it originated
	[TypeIdentifier("DFC1C58B-AE9F-11CF-8EB2-0020AF119B90","Belnelia.HYSYS.srurfEmpModelEnum_enum")]
	public enum srurfEmpModelEnum_enum
	{
		rfRichFeedAG = 0,
		rfLeanFeedAG = 1,
		rfNH3SWSFeed = 2,
		rfOxygenEnrich = 3,
		rfStraightThroughAmineAG = 4,
		rfSWSAcidGas = 5,
		/// <summary>
		/// Values are not in declaration order; 8 and 6 must stay as the simulator defines them,
		/// not renumbered.
		/// </summary>
		rfSplitFlowLeanAG = 8,
		rfOxygenEnrichAllAG = 6,
		rfCoFiringAmineAG = 7,
		rfCoFiringSWSAG = 9
	}
}

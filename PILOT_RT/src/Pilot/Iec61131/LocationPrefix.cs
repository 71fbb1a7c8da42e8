/*
 * Lists storage location prefixes as distinct integer codes, numbered 1 through 11.
 */
namespace Pilot.Iec61131
{
	public enum LocationPrefix
	{
		I = 1,  //input
		Q = 2,  //output
		M = 3,
		M0 = 4,
		M1 = 5,
		M2 = 6,
		M3 = 7,
		SU = 8,
		MU = 9,
		SA = 10,
		MA = 11,
	}

}

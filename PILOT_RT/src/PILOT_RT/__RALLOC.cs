/*
 * Declares the empty public class __RALLOC, which has no members.
 */
using Pilot.Iec61131;

namespace PILOT_RT
{
    public class __RALLOC
    {
    }
}

/*
 * Names user memory area kinds with fixed integer codes: M1–M5 step by 16, M10 kinds by 256.
 */
namespace PILOT_RT
{
    public enum __UserMemAreaKind
    {
        MemArea_M1 = 19,
        MemArea_M2 = 35,
        MemArea_M3 = 51,
        MemArea_M4 = 67,
        MemArea_M5 = 83,
        MemArea_M10_0 = 163,
        MemArea_M10_1 = 419,
        MemArea_M10_2 = 675,
    }
}

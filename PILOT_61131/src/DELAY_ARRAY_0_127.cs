/*
 * Declares a fixed 512-byte block, room for 128 four-byte floats, with only the first, ITEM0,
 * named at offset 0.
 */
using System.Runtime.InteropServices;
using Pilot.Iec61131;

namespace PILOT_61131
{
  [StructLayout(LayoutKind.Explicit, Size = 512)]
  public struct DELAY_ARRAY_0_127
  {
    [FieldOffset(0)]
    public float ITEM0;
  }
}

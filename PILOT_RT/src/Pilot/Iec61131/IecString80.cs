/*
 * Fixed 85-byte layout for an IEC STRING(80), with an IecStringEx header at offset 0 whose
 * maximumLength is set to 80.
 */
using System.Runtime.InteropServices;

namespace Pilot.Iec61131
{
    [StructLayout(LayoutKind.Explicit, Size = 85)]
    public struct IecString80 // STRING(80)
    {
        [FieldOffset(0)]
        public IecStringEx s;

        public IecString80(string value)
        {
            // maximumLength is set before Init because the copy truncates against it.
            this.s.maximumLength = 80;
            this.s.currentLength = 0;
            s.Init(value);
        }

        public void ctor()
        {
            this.s.maximumLength = 80;
        }

        public void rctor()
        {
            this.s.maximumLength = 80;
        }
    }
}

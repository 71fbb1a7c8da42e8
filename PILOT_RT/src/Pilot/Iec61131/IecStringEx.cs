/*
 * Length-tracked IEC string header, with copy routines that fill the buffer returned by
 * GetIecString. Every Copy limits the count to Dst.maximumLength, writes a terminating zero after
 * the last character and sets currentLength to the count. The IecStringEx-to-IecStringEx overload
 * throws on overflow by default, while the string overload truncates by default.
 */
namespace Pilot.Iec61131
{
    public partial struct IecStringEx // STRING_EX
    {
        public short maximumLength;
        public short currentLength;

        public bool IsEmpty => this.currentLength == 0;

        public static void Copy(ref IecStringEx Src, ref IecStringEx Dst)
        {
            Copy(ref Src, ref Dst, true);
        }

        public static unsafe void Copy(ref IecStringEx Src, ref IecStringEx Dst, bool throwStringException)
        {
            byte* szSrc = Src.GetIecString();
            byte* szDst = Dst.GetIecString();

            // With throwing enabled, nothing is copied on overflow. Otherwise a length-100 source
            // copied into maximumLength 80 copies 80 bytes and sets currentLength to 80.
            if (throwStringException && Src.currentLength > Dst.maximumLength)
            {
                throw new System.ArgumentException("The STRING does not fit its destination.", nameof(Src));
            }

            short n = Src.currentLength;
            if (n > Dst.maximumLength)
            {
                n = Dst.maximumLength;
            }
            for (int i = 0; i < n; i++)
                szDst[i] = szSrc[i];
            // The terminator lands at index n, one past the copied text.
            szDst[n] = 0;

            Dst.currentLength = n;
        }

        public static void Copy(string Src, ref IecStringEx Dst)
        {
            Copy(Src, ref Dst, false);
        }

        public static unsafe void Copy(string Src, ref IecStringEx Dst, bool throwStringException)
        {
            byte* szDst = Dst.GetIecString();
            if (Src == null)
            {
                // A null string yields an empty string with a zero terminator.
                szDst[0] = 0;

                Dst.currentLength = 0;
                return;
            }

            if (throwStringException && Src.Length > Dst.maximumLength)
            {
                throw new System.ArgumentException("The STRING does not fit its destination.", nameof(Src));
            }

            short n = (short)Src.Length;
            if (n > Dst.maximumLength)
            {
                n = Dst.maximumLength;
            }
            for (int i = 0; i < n; i++)
                szDst[i] = (byte)Src[i];
            szDst[n] = 0;

            Dst.currentLength = n;
        }

        public static unsafe void Copy(byte* Src, ref IecStringEx Dst)
        {
            byte* szDst = Dst.GetIecString();

            if (Src != null)
            {
                short n = 0;
                // Copies until a zero byte or maximumLength, whichever comes first.
                for (int i = 0; i < Dst.maximumLength && Src[i] != 0; i++)
                {
                    szDst[i] = Src[i];
                    n++;
                }
                szDst[n] = 0;

                Dst.currentLength = n;
            }
            else
            {
                szDst[0] = 0;
                Dst.currentLength = 0;
            }
        }

        public void Init(string sLiteral)
        {
            Init(sLiteral, false);
        }

        public void Init(string sLiteral, bool throwStringException)
        {
            // Init passes this by ref, so the copy updates this struct's own currentLength.
            Copy(sLiteral, ref this, throwStringException);
        }
    }
}

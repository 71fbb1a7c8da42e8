/*
 * Runtime implementations of IEC 61131 memory functions, plus helpers that move structs to and
 * from binary streams. Each function class exposes a static __Process whose parameters carry
 * VAR_INPUT attributes naming their IEC types. By-reference BYTE inputs arrive as ref byte, are
 * pinned with fixed, and serve as the start of a raw buffer indexed by pointer arithmetic. MEMCPY
 * and MEMSET hand back their result and ERR through ref parameters, both set to 0. MemoryReader
 * and MemoryWriter convert structs through their marshalled layout, pinning the bytes or staging
 * them in unmanaged memory.
 */
using System;
using Pilot.Iec61131;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace PILOT_RT {
	/* ===========================================================================
	 * FUNCTION IMEMCPY :
	 * =========================================================================== */
	[FUNCTION("INT")]
	public class IMEMCPY {
		private IMEMCPY() {
			// static class only, no instance object
		}

		public static unsafe short __Process([VAR_INPUT("INT")]short CNT, [VAR_INPUT("BYTE", true)]ref byte SRC, [VAR_INPUT("INT")]short SRC_OFF, [VAR_INPUT("BYTE", true)]ref byte DST, [VAR_INPUT("INT")]short DST_OFF) {
			fixed (byte* pDst = &DST)
			fixed (byte* pSrc = &SRC)
			{
				// Offsets are applied after pinning, so SRC_OFF and DST_OFF count bytes from the
				// referenced element.
				byte* d = pDst + DST_OFF;
				byte* s = pSrc + SRC_OFF;

				// if the source address is overlapping with
				// destination address, then start copying
				// from the end of the source string.
				if (s + CNT >= d && s + CNT <= d + CNT)
				{
					// Example: with CNT 4, s at 10 and d at 12, s+CNT is 14, which lies inside
					// 12..16. Copying then runs i=3..0, so bytes 12 and 13 are read before they
					// are overwritten.
					for (int i = CNT - 1; i >= 0; i--)
						d[i] = s[i];
				}
				else
				{
					for (int i = 0; i < CNT; i++)
						d[i] = s[i];
				}
			}

			// The function result is always 0; the bytes written are the only effect.
			return 0;
		}
	}

	/* ===========================================================================
	 * FUNCTION __ALLOC
	 * =========================================================================== */
	public class __ALLOC {
		public static Object __Process(
			[VAR_INPUT("DINT")] uint IN) {
			// Always throws; no allocation takes place.
			throw new System.NotImplementedException("__ALLOC");
		}
	}

	/* ===========================================================================
	 * FUNCTION __FREE
	 * =========================================================================== */
	public class __FREE {
		public static void __Process(
			[VAR_INPUT("__POINTER")] Object IN) {
            // Only tells the garbage collector not to run IN's finalizer; no memory is released
            // here.
            GC.SuppressFinalize(IN);
		}
	}

	/* ===========================================================================
	 * FUNCTION __GETMEMAREA
	 * =========================================================================== */
    [Obsolete]
	[FUNCTION("__POINTER")]
	public static class __GETMEMAREA {
		public static unsafe void* __Process(
			[VAR_INPUT("DINT")]int IN) {
			throw new System.NotImplementedException("__GETMEMAREA");
		}
	}

	/* ===========================================================================
	 * FUNCTION __MEMCPY :
	 * =========================================================================== */
	[FUNCTION("WORD")]
	public class __MEMCPY {
		public static unsafe void __Process(
			[VAR_INPUT("BYTE", true)] ref byte DST,
			[VAR_INPUT("BYTE", true)] ref byte SRC,
			[VAR_INPUT("INT")] short CNT) {
            fixed (byte* pDst = &DST)
            fixed (byte* pSrc = &SRC)
            {
                // Copies CNT bytes forward, with no overlap handling and no offsets; a CNT of zero
                // or less copies nothing.
                for( int i=0; i<CNT; i++ )
                    pDst[i] = pSrc[i];
            }
        }
	}

	/* ===========================================================================
	 * FUNCTION MEMCPY :
	 * =========================================================================== */
	[FUNCTION("WORD")]
	public class MEMCPY {
		private MEMCPY() {
			// static class only, no instance object
		}

		public static unsafe void __Process(ref ushort MEMCPY, [VAR_INPUT("INT", true)] ref short ERR, [VAR_INPUT("INT")] short CNT, [VAR_INPUT("BYTE", true)]ref byte SRC, [VAR_INPUT("BYTE", true)]ref byte DST) {
			// Result and ERR are cleared before copying, so callers see 0 for both.
			MEMCPY = 0;
			ERR = 0;

			fixed (byte* pDst = &DST)
			fixed (byte* pSrc = &SRC)
			{
				// if the destination address is in within
				// source string, then start copying
				// from the end of the 'destination' string.
				if (pSrc + CNT >= pDst && pSrc + CNT <= pDst + CNT)
				{
					for (int i = CNT - 1; i >= 0; i--)
						pDst[i] = pSrc[i];
				}
				else
				{
					for (int i = 0; i < CNT; i++)
						pDst[i] = pSrc[i];
				}
			}
		}
	}

	public class MemoryReader : BinaryReader
	{
		public MemoryReader(Stream stream) : base(stream)
		{
		}

		public MemoryReader(byte[] buffer) : base(new MemoryStream(buffer))
		{
		}

		[DebuggerStepThrough]
		public T ReadStruct<T>()
		{
			// Reads exactly the marshalled size of T, not its managed size, then pins the array so
			// PtrToStructure can read it at a fixed address.
			int size = Marshal.SizeOf(typeof(T));
			var byteArray = base.ReadBytes(size);
			var handle = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
			var theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			// The handle must be freed, or the array stays pinned and the GC can never move or
			// collect it.
			handle.Free();
			return theStructure;
		}

		[DebuggerStepThrough]
		public T ReadStruct<T>(out byte[] bytes)
		{
			int size = Marshal.SizeOf(typeof(T));
			// Same as ReadStruct<T>(), but also returns the raw bytes consumed.
			bytes = base.ReadBytes(size);
			var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			var theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			handle.Free();
			return theStructure;
		}

		[DebuggerStepThrough]
		public static T ReadStruct<T>(byte[] bytes)
		{
			// Converts an existing array without touching any stream; bytes must hold at least
			// Marshal.SizeOf(T) bytes.
			var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			var theStructure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
			handle.Free();
			return theStructure;
		}
	}

	public class MemoryWriter : BinaryWriter
	{
		public MemoryWriter(Stream stream) : base(stream)
		{
		}

		public MemoryWriter(byte[] buffer) : base(new MemoryStream(buffer))
		{
		}

		[DebuggerStepThrough]
		public int WriteStruct<T>(T t)
		{
			int size = Marshal.SizeOf(typeof(T));
			IntPtr buffer = Marshal.AllocHGlobal(size);
			// fDeleteOld is false because the freshly allocated block holds no earlier structure
			// whose references would need releasing.
			Marshal.StructureToPtr(t, buffer, false);
			byte[] bytes = new byte[size];
			Marshal.Copy(buffer, bytes, 0, bytes.Length);
			Marshal.FreeHGlobal(buffer);
			base.Write(bytes);
			return bytes.Length;
		}
	}

	/* ===========================================================================
	 * FUNCTION MEMSET :
	 * =========================================================================== */
	[FUNCTION("WORD")]
	public class MEMSET {
		private MEMSET() {
			// static class only, no instance object
		}

		public static unsafe void __Process(ref ushort MEMSET, [VAR_INPUT("INT", true)] ref short ERR, [VAR_INPUT("BYTE")] byte VAL, [VAR_INPUT("DINT")] int CNT, [VAR_INPUT("BYTE", true)]ref byte DST) {
			MEMSET = 0;
			ERR = 0;

			fixed (byte* pDst = &DST)
			{
				// CNT is a DINT here, unlike MEMCPY's INT count; a CNT of zero or less writes
				// nothing.
				for (int i = 0; i < CNT; i++)
					pDst[i] = VAL;
			}
		}
	}
}

/*
 * Bundles an untyped pointer to a value with a length and a native-sized pRuntimeTypeHandle, so
 * one parameter can carry a value of any type.
 */
using System;

namespace Pilot.Iec61131
{
    public struct Any
    {
        public unsafe void* pValue;
        public uint nLength;
        public nuint pRuntimeTypeHandle;

        public unsafe Any(void* pValue, uint nLength, nuint pRuntimeTypeHandle)
        {
            this.pValue = pValue;
            this.nLength = nLength;
            this.pRuntimeTypeHandle = pRuntimeTypeHandle;
        }
    }
}

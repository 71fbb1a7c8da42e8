/*
 * Declares the attributes that mark IEC runtime elements: located variables (AT), class memory
 * areas (AT_M0 to AT_M3), POU kinds such as FUNCTION, FUNCTION_BLOCK and PROGRAM, resources,
 * tasks, I/O drivers, and the VAR_ sections with their IEC type names. Most are plain holders
 * whose values are fixed by the constructor; IsInline on FUNCTION is the one settable property. An
 * IEC type appears as a string such as INT or BYTE, as in the VAR_INPUT parameters of Iec61131Std.
 */
using System;

namespace Pilot.Iec61131
{
    /// <summary>
    /// Places a field at a location given by a LocationPrefix, an IEC type, a byte index and a bit
    /// index, where -1 marks a part that is absent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AT : Attribute
    {
        private LocationPrefix m_byLocationPrefix;
        private string m_sIecType;
        private int m_nByte;
        private int m_nBit;

        public LocationPrefix LocationPrefix
        {
            get
            {
                return this.m_byLocationPrefix;
            }
        }

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        public int Byte
        {
            get
            {
                return this.m_nByte;
            }
        }

        public int Bit
        {
            get
            {
                return this.m_nBit;
            }
        }

        /// <summary>
        /// The three-string form passes "-1" as the bit, so it parses to Bit -1.
        /// </summary>
        public AT(string byLocationPrefix, string sIecType, string nByte) : this(byLocationPrefix, sIecType, nByte, "-1")
        { }

        public AT(string byLocationPrefix, string sIecType, string nByte, string nBit)
        {
            // String arguments are parsed here. A prefix that names no LocationPrefix member makes
            // Enum.Parse throw ArgumentException, and non-numeric byte or bit text makes int.Parse
            // throw FormatException. Example: nByte "4" and nBit "2" give Byte 4 and Bit 2.
            this.m_byLocationPrefix = (LocationPrefix)Enum.Parse(typeof(LocationPrefix), byLocationPrefix);
            this.m_sIecType = sIecType;
            this.m_nByte = int.Parse(nByte);
            this.m_nBit = int.Parse(nBit);
        }

        public AT(LocationPrefix byLocationPrefix, string sIecType, int nByte, int nBit)
        {
            this.m_byLocationPrefix = byLocationPrefix;
            this.m_sIecType = sIecType;
            this.m_nByte = nByte;
            this.m_nBit = nBit;
        }

        /// <summary>
        /// The typed forms skip parsing; omitting the bit sets Bit to -1.
        /// </summary>
        public AT(LocationPrefix byLocationPrefix, string sIecType, int nByte)
        {
            this.m_byLocationPrefix = byLocationPrefix;
            this.m_sIecType = sIecType;
            this.m_nByte = nByte;
            this.m_nBit = -1;
        }

        /// <summary>
        /// With only prefix and type given, both Byte and Bit are -1.
        /// </summary>
        public AT(LocationPrefix byLocationPrefix, string sIecType)
        {
            this.m_byLocationPrefix = byLocationPrefix;
            this.m_sIecType = sIecType;
            this.m_nByte = -1;
            this.m_nBit = -1;
        }
    }

    /// <summary>
    /// Gives a class a start address and a size; AT_M1 to AT_M3 have the same shape and differ only
    /// in type name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M0 : Attribute
    {
        private int startAddress;
        public int StartAddress
        {
            get
            {
                return startAddress;
            }
        }

        private int size;
        public int Size
        {
            get
            {
                return size;
            }
        }

        public AT_M0(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M1 : Attribute
    {
        private int startAddress;
        public int StartAddress
        {
            get
            {
                return startAddress;
            }
        }

        private int size;
        public int Size
        {
            get
            {
                return size;
            }
        }

        public AT_M1(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M2 : Attribute
    {
        private int startAddress;
        public int StartAddress
        {
            get
            {
                return startAddress;
            }
        }

        private int size;
        public int Size
        {
            get
            {
                return size;
            }
        }

        public AT_M2(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AT_M3 : Attribute
    {
        private int startAddress;
        public int StartAddress
        {
            get
            {
                return startAddress;
            }
        }

        private int size;
        public int Size
        {
            get
            {
                return size;
            }
        }

        public AT_M3(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.size = size;
        }
    }

    /// <summary>
    /// Marks a function class or field and may carry the IEC type of the result, as FUNCTION("INT")
    /// on IMEMCPY does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class FUNCTION : Attribute
    {
        /// <summary>
        /// IecType stays null when the parameterless constructor is used.
        /// </summary>
        private string m_sIecType = null;
        private bool isInline = false;

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        /// <summary>
        /// IsInline is false unless set as a named argument, e.g. [FUNCTION(IsInline = true)].
        /// </summary>
        public bool IsInline
        {
            get
            {
                return this.isInline;
            }
            set { this.isInline = value; }
        }

        /// <summary>
        /// A bare [FUNCTION] binds to this constructor, since C# prefers the overload that needs no
        /// default arguments; HasEn is then false.
        /// </summary>
        public FUNCTION()
        {
        }

        public FUNCTION(string sIecType)
        {
            this.m_sIecType = sIecType;
        }

        /// <summary>
        /// Pin is the IEC type of the result; hasEn tells whether the function has EN/ENO.
        /// </summary>
        public FUNCTION(bool hasEn = false, string Pin = null)
        {
            // Only this constructor can set HasEn. Called with named arguments such as hasEn:
            // true, Pin: "BOOL", it also sets the result type.
            this.m_sIecType = Pin;
            HasEn = hasEn;
        }

        public bool HasEn { get; }
    }

    /// <summary>
    /// FUNCTION_BLOCK, PROGRAM, ResGlobalVars, RESOURCE and TASK carry no data; only their presence
    /// marks the element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class FUNCTION_BLOCK : Attribute
    {
        public FUNCTION_BLOCK()
        {
        }
    }

    /// <summary>
    /// Attaches a driver name to a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IODriver : Attribute
    {
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public IODriver(string name)
        {
            this.name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class PROGRAM : Attribute
    {
        public PROGRAM()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ResGlobalVars : Attribute
    {
        public ResGlobalVars()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class RESOURCE : Attribute
    {
        public RESOURCE()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class TASK : Attribute
    {
        public TASK()
        {
        }
    }

    /// <summary>
    /// VAR_EXTERNAL, VAR_IN_OUT and VAR_OUTPUT each record only the IEC type string of a field or
    /// parameter.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class VAR_EXTERNAL : Attribute
    {
        private string m_sIecType;

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        public VAR_EXTERNAL(string sIecType)
        {
            this.m_sIecType = sIecType;
        }
    }

    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class VAR_IN_OUT : Attribute
    {
        private string m_sIecType;

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        public VAR_IN_OUT(string sIecType)
        {
            this.m_sIecType = sIecType;
        }
    }

    /// <summary>
    /// Records an input's IEC type and whether it is passed by reference; the by-reference form
    /// appears on the ref byte buffers of IMEMCPY, MEMCPY and MEMSET.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class VAR_INPUT : Attribute
    {
        private string m_sIecType;
        private bool m_bIsByReference;

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        public bool IsByReference
        {
            get
            {
                return this.m_bIsByReference;
            }
        }

        /// <summary>
        /// The single-argument form means the input is passed by value.
        /// </summary>
        public VAR_INPUT(string sIecType)
        {
            this.m_sIecType = sIecType;
            this.m_bIsByReference = false;
        }

        public VAR_INPUT(string sIecType, bool bIsByReference)
        {
            this.m_sIecType = sIecType;
            this.m_bIsByReference = bIsByReference;
        }
    }

    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class VAR_OUTPUT : Attribute
    {
        private string m_sIecType;

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }

        public VAR_OUTPUT(string sIecType)
        {
            this.m_sIecType = sIecType;
        }
    }
}

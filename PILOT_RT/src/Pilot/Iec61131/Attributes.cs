/*
 * Declares attributes that tag classes, fields and parameters with IEC metadata: whether a class
 * is extensible, an IEC type name, whether a name is visible, and a replacement name for an
 * unsupported class. Each stores its constructor argument and exposes it read-only.
 */
using System;

namespace Pilot.Iec61131
{
    [AttributeUsageAttribute(AttributeTargets.Class)]
    public class ExtensibleAttribute : Attribute
    {
        private bool isExtensible = false;

        public bool IsExtensible
        {
            get { return this.isExtensible; }
        }

        /// <summary>
        /// Applying the attribute without arguments means true, although the field itself starts
        /// false.
        /// </summary>
        public ExtensibleAttribute()
        {
            this.isExtensible = true;
        }

        public ExtensibleAttribute(bool isExtensible)
        {
            this.isExtensible = isExtensible;
        }
    }

    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class IecTypeAttribute : Attribute
    {
        private readonly string iecType = null;

        public string IecType
        {
            get
            {
                return this.iecType;
            }
        }

        /// <summary>
        /// Without an argument, IecType stays null.
        /// </summary>
        public IecTypeAttribute()
        {
        }

        public IecTypeAttribute(string iecType)
        {
            this.iecType = iecType;
        }
    }

    [AttributeUsageAttribute(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class NameVisibleAttribute : Attribute
    {
        private bool isVisible = false;

        public bool IsVisible
        {
            get { return this.isVisible; }
        }

        /// <summary>
        /// Without an argument, the name counts as visible.
        /// </summary>
        public NameVisibleAttribute()
        {
            this.isVisible = true;
        }

        public NameVisibleAttribute(bool isVisible)
        {
            this.isVisible = isVisible;
        }
    }

    [AttributeUsageAttribute(AttributeTargets.Class)]
    public class NotSupportedAttribute : Attribute
    {
        private string replacementName;

        public string ReplacementName
        {
            get { return this.replacementName; }
        }

        /// <summary>
        /// Without an argument, ReplacementName is an empty string rather than null.
        /// </summary>
        public NotSupportedAttribute()
        {
            this.replacementName = string.Empty;
        }

        public NotSupportedAttribute(string replacementName)
        {
            this.replacementName = replacementName;
        }

    }
}

/*
 * Defines descriptive and storage attributes for IEC elements: a description, a name, a hidden
 * flag, retain and non-retain flags, and an IEC 61850 path string. Each keeps its constructor
 * argument and exposes it through a read-only property.
 */
using System;

namespace Pilot.Iec61131
{
    /// <summary>
    /// AttributeTargets.All lets DESC be placed on any element, including parameters and return
    /// values.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DESC : Attribute
    {
        string _description;

        public string Description
        {
            get { return _description; }
        }

        public DESC(string description)
        {
            this._description = description;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class NAME : Attribute
    {
        string _name;

        public string Name
        {
            get { return _name; }
        }

        public NAME(string name)
        {
            this._name = name;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HIDDEN : Attribute
    {
        bool _hidden;

        public bool Hidden
        {
            get { return _hidden; }
        }

        /// <summary>
        /// Applying HIDDEN without an argument means hidden.
        /// </summary>
        public HIDDEN()
        {
            this._hidden = true;
        }

        public HIDDEN(bool hidden)
        {
            this._hidden = hidden;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RETAIN : Attribute
    {
        bool _retain;

        public bool Retain
        {
            get { return _retain; }
        }

        /// <summary>
        /// Without an argument, a field is marked retained; RETAIN(false) records the opposite
        /// explicitly.
        /// </summary>
        public RETAIN()
        {
            this._retain = true;
        }

        public RETAIN(bool retain)
        {
            this._retain = retain;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class NON_RETAIN : Attribute
    {
        bool _non_retain;

        public bool NonRetain
        {
            get { return _non_retain; }
        }

        /// <summary>
        /// Without an argument, NonRetain is true, mirroring RETAIN.
        /// </summary>
        public NON_RETAIN()
        {
            this._non_retain = true;
        }

        public NON_RETAIN(bool nonRetain)
        {
            this._non_retain = nonRetain;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class IEC61850 : Attribute
    {
        string _path;

        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// The path is stored as given; no format check is made here.
        /// </summary>
        public IEC61850(string path)
        {
            this._path = path;
        }
    }
}

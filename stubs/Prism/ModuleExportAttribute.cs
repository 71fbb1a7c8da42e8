// Stand-in for Prism's ModuleExportAttribute (Prism MEF extensions, not served here).
using System;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    /// <summary>
    /// Exports a module class to MEF under the module contract, for the shell to find and load.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType) : base(typeof(object))
        {
            ModuleName = moduleType.Name;
            ModuleType = moduleType;
        }

        public string ModuleName { get; }

        public Type ModuleType { get; }
    }
}

using System.Globalization;
using System.Resources;

namespace SCLValidateTool.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx; Culture selects the language (-RU / -EN).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("SCLValidateTool.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string Help_Message => ResourceManager.GetString("Help_Message", Culture);
        internal static string File_Not_Exist => ResourceManager.GetString("File_Not_Exist", Culture);
        internal static string Unknown_Version => ResourceManager.GetString("Unknown_Version", Culture);
        internal static string Unknown_Argument => ResourceManager.GetString("Unknown_Argument", Culture);
        internal static string Prepare_XSD => ResourceManager.GetString("Prepare_XSD", Culture);
        internal static string tLoad_XSD_Ext_Error => ResourceManager.GetString("tLoad_XSD_Ext_Error", Culture);
        internal static string tOK => ResourceManager.GetString("tOK", Culture);
        internal static string Validate => ResourceManager.GetString("Validate", Culture);
        internal static string Failure => ResourceManager.GetString("Failure", Culture);
        internal static string Success => ResourceManager.GetString("Success", Culture);
        internal static string tErrors => ResourceManager.GetString("tErrors", Culture);
        internal static string tWarnings => ResourceManager.GetString("tWarnings", Culture);
        internal static string Press_Any_Key => ResourceManager.GetString("Press_Any_Key", Culture);
    }
}

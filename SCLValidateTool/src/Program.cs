/*
 * Validates the XML file named by the first argument against one of several SCL schema versions
 * embedded in the assembly as manifest resources. Main turns the remaining arguments into static
 * flags and a version key, builds an XmlSchemaSet from the chosen version's resources plus several
 * extension schemas, and then reads the whole file through a validating XmlReader.
 * SclSchemaResolver serves the schemas' include and import references from the same resource
 * folder, so loading never touches the file system or network. ValidationEventHandler prints each
 * problem and updates the static counters cnt, err and wrn, which Main reads afterwards to print
 * the verdict. Every exit path waits for a key press first.
 */
using SCLValidateTool.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace SCLValidateTool
{
    /// <summary>
    /// Describes one embedded schema version; Main reads only Key, TargetNamespace and
    /// ResourceFolder.
    /// </summary>
    [Serializable]
    public class SchemaInfo
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string TargetNamespace { get; set; }
        public string Path { get; set; }
        public string ResourceFolder { get; set; }
    }

    /// <summary>
    /// Answers the schema set's requests for referenced schema files by returning embedded resource
    /// streams instead of opening the URI.
    /// </summary>
    internal class SclSchemaResolver : XmlResolver
    {
        private readonly string _resourceFolder;

        public SclSchemaResolver(string resourceFolder)
        {
            _resourceFolder = resourceFolder;
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            // Only the file name of the URI is kept, so every reference resolves inside one
            // folder; for example, with folder "SCLValidateTool.XSD.SCL_v21" and a URI ending in
            // "/SCL_BaseTypes.xsd", the resource name is
            // "SCLValidateTool.XSD.SCL_v21.SCL_BaseTypes.xsd".
            string resourcePath = string.Format("{0}.{1}", _resourceFolder, Path.GetFileName(absoluteUri.ToString()));
            // GetManifestResourceStream returns null when no resource has that name.
            return GetType().Assembly.GetManifestResourceStream(resourcePath);
        }

        /// <summary>
        /// The setter discards any credentials, because no reference is fetched over a network.
        /// </summary>
        public override System.Net.ICredentials Credentials
        {
            set { }
        }
    }

    internal class Program
    {
        /// <summary>
        /// Cleared by -L; when false, schemaLocation hints inside the validated document are
        /// ignored.
        /// </summary>
        static bool schemaLocation = true;
        /// <summary>
        /// Cleared by -W; read both when building the reader settings and in
        /// ValidationEventHandler.
        /// </summary>
        static bool warningEna = true;
        /// <summary>
        /// Set by -A; adds AllowXmlAttributes to the validation flags.
        /// </summary>
        static bool attribEna = false;

        /// <summary>
        /// The key is what the user types after the dash in -V. ResourceFolder is the prefix of the
        /// embedded resource names that the resolver uses.
        /// </summary>
        static List<SchemaInfo> xsdInfos = new List<SchemaInfo>
            {
                new SchemaInfo
                    {
                        // Keys are matched case-insensitively against the text after the dash, so
                        // "-v21" selects V21.
                        Key = "V10",
                        TargetNamespace = "http://www.iec.ch/61850/2003/SCL",
                        ResourceFolder = "SCLValidateTool.XSD.SCL_v10",
                        Path = "/SCLValidateTool;component/XSD/SCL_v10/SCL.xsd"
                    },
                new SchemaInfo
                    {
                        Key = "V14",
                        TargetNamespace = "http://www.iec.ch/61850/2003/SCL",
                        ResourceFolder = "SCLValidateTool.XSD.SCL_v14",
                        Path = "/SCLValidateTool;component/XSD/SCL_v14/SCL.xsd"
                    },
                new SchemaInfo
                    {
                        Key = "V20",
                        TargetNamespace = "http://www.iec.ch/61850/2003/SCL",
                        ResourceFolder = "SCLValidateTool.XSD.SCL_v20",
                        Path = "/SCLValidateTool;component/XSD/SCL_v20/SCL.xsd"
                    },
                 new SchemaInfo
                    {
                        Key = "V21",
                        TargetNamespace = "http://www.iec.ch/61850/2003/SCL",
                        ResourceFolder = "SCLValidateTool.XSD.SCL_v21",
                        Path = "/SCLValidateTool;component/XSD/SCL_v21/SCL.xsd"
                    },
                 new SchemaInfo
                    {
                        Key = "V21-2007B",
                        TargetNamespace = "http://www.iec.ch/61850/2003/SCL",
                        ResourceFolder = "SCLValidateTool.XSD.SCL_v21_2007B",
                        Path = "/SCLValidateTool;component/XSD/SCL_v21_2007B/SCL.xsd"
                    },
            };

        /// <summary>
        /// Any argument that is not an option is ignored only from the second position on; the
        /// first argument is always treated as an option or the file path.
        /// </summary>
        private static void Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(Logo.LOGO);
            Console.ForegroundColor = ConsoleColor.White;
            // Default version, used when no -V argument is given.
            var xsdVer = "V21-2007B";

            // Only args[0] is checked for help or -E, so these options work only as the first
            // argument.
            if (args.Length == 0 || args[0].ToUpper() == "-H" || args[0].ToUpper() == "-HELP")
            {
                Console.WriteLine(Resources.Help_Message);
                Console.ReadKey();
                return;
            }
            if (args[0].ToUpper() == "-E" || args[0].ToUpper() == "-SYBENOR")
            {
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine(Logo.SYBENOR);
                Console.ForegroundColor = ConsoleColor.White;
                Console.ReadKey();
                return;
            }
            // When no help or -E option matched, args[0] is taken as the path, so the file must
            // come before the options.
            var xmlFileName = args[0];
            if (!File.Exists(xmlFileName))
            {
                Console.WriteLine(Resources.File_Not_Exist, xmlFileName);
                Console.ReadKey();
                return;
            }

            if (args.Length > 1)
            {
                for (int i = 1; i < args.Length; i++)
                {
                    var arg = args[i].ToUpper();
                    if (arg.StartsWith("-V"))
                    {
                        // Drops the leading dash: "-V21-2007B" becomes "V21-2007B". A flag such as
                        // "-VERBOSE" also lands here and is rejected as an unknown version.
                        var key = arg.Substring(1, arg.Length-1);
                        if (xsdInfos.Any(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)))
                        {
                            xsdVer = key;
                        }
                        else
                        {
                            // An unknown version stops the program before any schema is loaded.
                            Console.WriteLine(Resources.Unknown_Version, arg);
                            Console.ReadKey();
                            return;
                        }
                    }
                    else if (arg.StartsWith("-W"))
                    {
                        warningEna = false;
                    }
                    else if (arg.StartsWith("-A"))
                    {
                        attribEna = true;
                    }
                    else if (arg.StartsWith("-L"))
                    {
                        schemaLocation = false;
                    }
                    else if (arg.StartsWith("-RU"))
                    {
                        Resources.Culture = CultureInfo.GetCultureInfo("ru-ru");
                    }
                    else if (arg.StartsWith("-EN"))
                    {
                        Resources.Culture = CultureInfo.GetCultureInfo("en-us");
                    }
                    else
                    {
                        // Unknown arguments are reported, but parsing continues.
                        Console.WriteLine(Resources.Unknown_Argument, arg);
                    }
                }
            }
            

            // First cannot fail here: xsdVer is either the default, which is in the list, or a key
            // that was checked above.
            var xsdInfo = xsdInfos.First(x => string.Equals(x.Key, xsdVer, StringComparison.OrdinalIgnoreCase));

            var xmlSchemaSet = new XmlSchemaSet();
            // The resolver is given the chosen version's folder, so includes from the main SCL.xsd
            // resolve to files of the same version.
            xmlSchemaSet.XmlResolver = new SclSchemaResolver(xsdInfo.ResourceFolder);
            xmlSchemaSet.CompilationSettings = new XmlSchemaCompilationSettings();

            Console.Write(Resources.Prepare_XSD, xsdVer);

            // Загружаем основную схему
            using (var s = typeof(Program).Assembly.GetManifestResourceStream(xsdInfo.ResourceFolder+".SCL.xsd"))
            {
                using (var reader = XmlReader.Create(s))
                {
                    xmlSchemaSet.Add(xsdInfo.TargetNamespace, reader);
                }
            }

            // All extension schemas share one try, so the first failure skips the ones after it;
            // validation still runs with whatever was already added.
            try
            {
                // Загружаем внешние схемы
                using (var s = typeof(Program).Assembly.GetManifestResourceStream(xsdInfo.ResourceFolder + ".SCL_Coordinates.xsd"))
                {
                    using (var reader = XmlReader.Create(s))
                    {
                        xmlSchemaSet.Add("http://www.iec.ch/61850/2003/SCLcoordinates", reader);
                    }
                }

                using (var s = typeof(Program).Assembly.GetManifestResourceStream("SCLValidateTool.XSD.SYBENOR_SCLE.xsd"))
                {
                    using (var reader = XmlReader.Create(s))
                    {
                        xmlSchemaSet.Add("http://www.sybenor.example/2014/SCLE", reader);
                    }
                }

                using (var s = typeof(Program).Assembly.GetManifestResourceStream("SCLValidateTool.XSD.SYBENOR_SCLE_Coordinates.xsd"))
                {
                    using (var reader = XmlReader.Create(s))
                    {
                        xmlSchemaSet.Add("http://www.sybenor.example/2014/SCLE/Coordinates", reader);
                    }
                }
                
                using (var s = typeof(Program).Assembly.GetManifestResourceStream("SCLValidateTool.XSD.SYBENOR3_E3_SCL.xsd"))
                {
                    using (var reader = XmlReader.Create(s))
                    {
                        xmlSchemaSet.Add("http://www.sybenor.example/2017/e3/SCL", reader);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(Resources.tLoad_XSD_Ext_Error, e.Message);
            }

            // Компилируем схемы
            xmlSchemaSet.Compile();
            Console.WriteLine(Resources.tOK);

            // CloseInput makes disposing the reader also close the file it opened.
            var xrSettings = new XmlReaderSettings
                                 {
                                     CloseInput = true
                                 };
            // With a handler attached, schema validation problems are reported through it instead
            // of being thrown, and reading continues past them.
            xrSettings.ValidationEventHandler += ValidationEventHandler;
            xrSettings.ValidationType = ValidationType.Schema;
            xrSettings.Schemas = xmlSchemaSet;
            xrSettings.ValidationFlags = XmlSchemaValidationFlags.None;
            xrSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            xrSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessIdentityConstraints;      // validate identity-constraints - unique, key, keyref
            if (schemaLocation) xrSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
            if (warningEna) xrSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;      // enable online notification about validation warnings
            if (attribEna) xrSettings.ValidationFlags |= XmlSchemaValidationFlags.AllowXmlAttributes;            // Allows XmlReader to accept XmlReservedNs.NsXml (xml) namespace attributes anywhere in the XML document even when no schema is defined for them.

            Console.WriteLine(Resources.Validate, xmlFileName);

            using (var reader = XmlReader.Create(xmlFileName, xrSettings))
            {
                try
                {
                    // Reading every node is what drives validation; the loop body is empty because
                    // all results arrive through ValidationEventHandler.
                    while (reader.Read())
                    {
                    }
                }
                catch (XmlException e)
                {
                    err++;
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Console.Write("{0} [L{1}:C{2}] ", ++cnt, e.LineNumber, e.LinePosition);
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine(e.Message);
                }
            }

            // Only errors decide between failure and success; warnings never make a run fail.
            Console.ForegroundColor = err > 0 ? ConsoleColor.Red : ConsoleColor.Green;
            Console.WriteLine(string.Empty);
            if (err > 0)
            {
                Console.WriteLine(Resources.Failure);
            }
            else
            {
                Console.WriteLine(Resources.Success);
            }
            Console.WriteLine(Resources.tErrors, err);
            Console.WriteLine(Resources.tWarnings, wrn);
            Console.WriteLine(Resources.Press_Any_Key);
            Console.ForegroundColor = ConsoleColor.White;
            Console.ReadKey();
        }

        /// <summary>
        /// cnt numbers every printed message across the handler and the catch in Main; err and wrn
        /// are the totals shown in the summary.
        /// </summary>
        static int cnt;
        static int err;
        static int wrn;

        /// <summary>
        /// Prints each message as a dark-coloured prefix such as "3 [L12:C5] " followed by the text
        /// in the bright shade of the same colour; the second switch switches from the dark shade
        /// to the bright one.
        /// </summary>
        static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    err++;
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    break;
                case XmlSeverityType.Warning:
                    // Counted before the check below, so a warning is included in the total even
                    // when it is not printed.
                    wrn++;
                    // Returns before cnt is incremented, so a hidden warning leaves no gap in the
                    // message numbering.
                    if (!warningEna) return;
                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                    break;
            }
            Console.Write("{0} [L{1}:C{2}] ", ++cnt, e.Exception.LineNumber, e.Exception.LinePosition);
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    Console.ForegroundColor = ConsoleColor.Red;
                    break;
                case XmlSeverityType.Warning:
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    break;
            }
            Console.WriteLine(e.Message);
        }
    }
}

/*
 * Reads XML embedded in the assembly and prints values chosen by command-line switches, which are
 * read from Environment.GetCommandLineArgs instead of args. With -algoMetadata plus both -algo and
 * -field, it prints the requested attribute of each matching Algo element. Otherwise, one of three
 * switches picks a DataField, and each of its enum items is printed as value|description.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace AlgoMetadataLookup
{
    public class Program
    {
        static void Main(string[] args)
        {
            if (Environment.GetCommandLineArgs().Contains("-algoMetadata"))
            {
                if (Environment.GetCommandLineArgs().Contains("-algo") && Environment.GetCommandLineArgs().Contains("-field"))
                {
                    string resourceName = "MetadataLookup.Properties.AlgoMetadata.xml";
                    XDocument algoDef;
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                    {
                        algoDef = XDocument.Load(stream);
                    }

                    // The token after each switch is taken as its value, so a switch given as the
                    // last argument indexes past the array and throws.
                    string algId = Environment.GetCommandLineArgs()[Array.IndexOf(Environment.GetCommandLineArgs(), "-algo") + 1];
                    string fieldId = Environment.GetCommandLineArgs()[Array.IndexOf(Environment.GetCommandLineArgs(), "-field") + 1];

                    // The id is padded to three digits, so "-algo 7" matches names starting
                    // "Algo#007 v", and each version of that algo is printed in turn.
                    foreach (XElement alg in algoDef.Descendants("Metadata").Descendants("Algos").Descendants("Algo").Where(alg => alg.Attribute("name").Value.StartsWith("Algo#" + algId.PadLeft(3,'0') + " v")))
                    {
                        // An Algo that lacks the requested attribute is skipped without output.
                        if (alg.Attribute(fieldId) != null) Console.WriteLine(alg.Attribute(fieldId).Value);
                    }
                }
            }
            else if (Environment.GetCommandLineArgs().Contains("-alarmToDes") || Environment.GetCommandLineArgs().Contains("-faultToDes") || Environment.GetCommandLineArgs().Contains("-hiPriAlmToDes"))
            {
                string resourceName = "MetadataLookup.Properties.DataFields.xml";
                XDocument dataFieldsDef;
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    dataFieldsDef = XDocument.Load(stream);
                }

                // If several switches are given, -alarmToDes wins, then -faultToDes.
                string fieldId = Environment.GetCommandLineArgs().Contains("-alarmToDes") ? "AlarmId" :
                                Environment.GetCommandLineArgs().Contains("-faultToDes") ? "FaultId" : "HiPriAlmId";
                var dataFieldEnum = dataFieldsDef.Descendants("DataFields").Descendants("DataField").Where(dataField => dataField.Attribute("id").Value == fieldId);
                // Only the first DataField with a matching id is used, and no match prints
                // nothing.
                if (dataFieldEnum.Count() > 0)
                {
                    var dataFieldEnumItems = dataFieldEnum.First().Descendants("Enum").Descendants("Item");
                    foreach (XElement item in dataFieldEnumItems)
                    {
                        // Each Item needs Value and Description children, otherwise First throws.
                        var val = item.Descendants("Value").First().Value;
                        var des = item.Descendants("Description").First().Value;

                        Console.WriteLine(val + "|" + des);
                    }
                }
            }
        }
    }
}

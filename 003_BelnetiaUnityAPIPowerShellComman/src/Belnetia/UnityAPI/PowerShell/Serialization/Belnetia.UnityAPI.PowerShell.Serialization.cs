/*
 * Builds cache file names for the commands' saved responses. The other members do no work here:
 * Serialize writes nothing, Deserialize returns null, and both enabled checks return false.
 */
namespace Belnetia.UnityAPI.PowerShell.Serialization
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization.Json;

    internal class Serialator
    {
        public static bool IsSerialatorEnabled
        {
            get { return false; }
        }

        internal static void Serialize(string fileName, object o)
        {
        }
        
        internal static object Deserialize(string fileName, Type t)
        {
            return null;
        }

        internal static bool IsEnabled()
        {
            return false;
        }

        internal static string BuildFileName(string fileName, int partNumber = -1, string extension = "json")
        {
            // The part number is zero-padded to four digits and a leading dot is trimmed from the
            // extension, so ("Report", 3, ".json") gives "Report0003.json", while the default -1
            // gives "Report.json".
            return fileName + (partNumber < 0 ? "" : partNumber.ToString("D4", CultureInfo.InvariantCulture)) + "." + extension.TrimStart('.');
        }

        internal static void DeleteFilesIncludingParts(string path, string fileName, string extension = "json")
        {

        }
    }
}

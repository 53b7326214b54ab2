/*
 * Loads the configuration rows for one target object: each call opens Configurations.xml in
 * Parameters.ConfigsDir, deserializes every row under a Configurations root element and keeps
 * those whose TargetObject equals the argument exactly, so edits to the file show up on the next
 * call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Brivono.Dalvarix.DataService.Entities;
using Brivono.Dalvarix.Model;

namespace Brivono.Dalvarix.DataService.Services
{
    public interface IConfigurationService
    {
        List<Configuration> GetBytargetOjbectValue(string targetObject);
    }

    /// <summary>
    /// Reads the configuration rows from Configurations.xml in Parameters.ConfigsDir on every call.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
        public static string StorePath => Path.Combine(Parameters.ConfigsDir, "Configurations.xml");

        public List<Configuration> GetBytargetOjbectValue(string targetObject)
        {
            // A missing file or directory throws here, and nothing in this method catches it.
            using (var stream = File.OpenRead(StorePath))
            {
                var rows = (List<Configuration>)new XmlSerializer(typeof(List<Configuration>), new XmlRootAttribute("Configurations")).Deserialize(stream);
                return rows.Where(r => r.TargetObject == targetObject).ToList();
            }
        }
    }
}

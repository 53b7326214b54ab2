namespace Brivono.Dalvarix.DataService.Entities
{
    /// <summary>
    /// One parameter row of the configuration store, tagged with the object it belongs to.
    /// </summary>
    public class Configuration
    {
        public string TargetObject { get; set; }
        public string ParamName { get; set; }
        public string ParamType { get; set; }
        public string ParamValue { get; set; }
    }
}

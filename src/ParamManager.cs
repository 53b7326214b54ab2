/*
 * Keeps one shared instance that fetches the general upper-PC parameters from the configuration
 * service and holds them as a typed object.
 */
using Brivono.Client.SDK;
using Brivono.Dalvarix.DataService;
using Brivono.Dalvarix.DataService.Entities;
using Brivono.Dalvarix.DataService.Services;
using Brivono.Dalvarix.Model.Config;
using System.Collections.Concurrent;

namespace Brivono.Dalvarix.Model
{
    public class ParamManager
    {
        #region Public Fields
        /// <summary>
        /// Created when the type is first used. The constructor is private, so this is the only
        /// instance, though the field itself can be reassigned.
        /// </summary>
        public static ParamManager Instance = new ParamManager();
        #endregion Public Fields


        #region Private Fields

        /// <summary>
        /// Null until LoadUpperPCGeneralParam runs; each load replaces the object, so references
        /// taken earlier keep the old values.
        /// </summary>
        public UpperPCGeneralParam UpperPCGeneralParam { get; private set; }
        private readonly IConfigurationService _service = new ConfigurationService();


        #endregion Private Fields

        #region Private Constructors

        private ParamManager()
        {
       
        }

        #endregion Private Constructors

        #region Private Methods

        public void LoadUpperPCGeneralParam()
        {
            UpperPCGeneralParam = GetUpperPCGeneralParam();
        }

        private UpperPCGeneralParam GetUpperPCGeneralParam()
        {
            // Queries by the enum member's name, then converts the returned rows through
            // AsDictionary and ToObject into an UpperPCGeneralParam.
            var configs = _service.GetBytargetOjbectValue(TargetOjbect.UpperPCGeneral.ToString());
            return configs.AsDictionary().ToObject<UpperPCGeneralParam>();
        }
        #endregion Private Methods
    }
}

using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cylazo.Resources
{
    /// <summary>
    /// Checks the stored activation key with the licence service. Only a key the service
    /// confirms for this version activates the program.
    /// </summary>
    public class ActivationManager
    {
        private readonly Version _version;

        public ActivationManager(Version version)
        {
            _version = version;
        }

        /// <summary>
        /// Why the last check failed.
        /// </summary>
        public string Message { get; private set; }

        public bool IsActivated()
        {
            var key = Options.Instance.Settings.General.ActivationKey;
            if (string.IsNullOrEmpty(key))
            {
                Message = "This copy has not been activated.";
                return false;
            }
            return Confirm(key);
        }

        /// <summary>
        /// The key is stored only when the licence service confirms it.
        /// </summary>
        public bool Activate(string key)
        {
            if (!Confirm(key))
            {
                return false;
            }
            Options.Instance.Settings.General.ActivationKey = key;
            Options.Instance.Save();
            return true;
        }

        private bool Confirm(string key)
        {
            var service = new RestService.RestService(Options.Instance.Settings.General.ServiceUrl) { Timeout = 10000 };
            JObject answer;
            try
            {
                answer = JObject.Parse(service.CallRestService("activate",
                    JsonConvert.SerializeObject(new { Key = key, Version = _version.ToString() }), RestService.RestService.MethodType.POST));
            }
            catch (WebException ex)
            {
                Message = "The licence service can't be reached: " + ex.Message;
                return false;
            }
            Message = (string)answer["Message"];
            return (bool)answer["Activated"];
        }
    }
}

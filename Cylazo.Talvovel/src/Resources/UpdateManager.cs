using System;
using System.Net;
using Newtonsoft.Json;

namespace Cylazo.Resources
{
    /// <summary>
    /// The latest version the update service offers.
    /// </summary>
    public class DownloadVersion
    {
        public string Version { get; set; }
        public string DownloadLink { get; set; }
    }

    public class UpdateManager
    {
        private readonly Version _currentVersion;

        public UpdateManager(Version currentVersion)
        {
            _currentVersion = currentVersion;
        }

        public DownloadVersion DownloadVersion { get; private set; }

        public bool NeedUpdateCheck()
        {
            return Options.Instance.Settings.General.CheckForUpdates;
        }

        /// <summary>
        /// Asks the update service for the latest version. An unreachable service counts as up to
        /// date, so the program starts offline.
        /// </summary>
        public bool IsCurrentVersionUptodate()
        {
            var service = new RestService.RestService(Options.Instance.Settings.General.ServiceUrl) { Timeout = 5000 };
            try
            {
                DownloadVersion = JsonConvert.DeserializeObject<DownloadVersion>(service.CallRestService("update", null, RestService.RestService.MethodType.GET));
            }
            catch (WebException)
            {
                return true;
            }
            return new Version(DownloadVersion.Version) <= _currentVersion;
        }
    }
}

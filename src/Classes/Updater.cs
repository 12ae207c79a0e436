using System;
using System.Net;

namespace WinFavs.Classes
{
    public class Updater
    {
        /// <summary>
        /// Failed is returned only when throwOnError is false.
        /// </summary>
        public enum UpdateState { Failed, UpToDate, RevisionAvailable, SubVersionAvailable, VersionAvailable }

        // ReSharper disable once InconsistentNaming
        public class version
        {
            public UInt16 Version { get; set; }
            public UInt16 SubVersion { get; set; }
            public UInt16 Revision { get; set; }
        }

        private readonly string _versionUrl;
        private readonly bool _throwOnError;

        public Updater(string versionUrl, bool throwOnError)
        {
            _versionUrl = versionUrl;
            _throwOnError = throwOnError;
        }

        // The text at the URL is a version such as "1.2.0", compared part by part with current.
        public UpdateState CheckWithVersion(version current)
        {
            try
            {
                string[] latest = new WebClient().DownloadString(_versionUrl).Trim().Split('.');
                return Compare(current, new version
                {
                    Version = Convert.ToUInt16(latest[0]),
                    SubVersion = Convert.ToUInt16(latest[1]),
                    Revision = Convert.ToUInt16(latest[2])
                });
            }
            catch (Exception)
            {
                if (_throwOnError) throw;
                return UpdateState.Failed;
            }
        }

        private static UpdateState Compare(version current, version latest)
        {
            // The highest part that differs decides. With current 1.2.9, latest 1.3.0 gives
            // SubVersionAvailable and latest 1.1.9 gives UpToDate.
            if (latest.Version != current.Version)
                return latest.Version > current.Version ? UpdateState.VersionAvailable : UpdateState.UpToDate;
            if (latest.SubVersion != current.SubVersion)
                return latest.SubVersion > current.SubVersion ? UpdateState.SubVersionAvailable : UpdateState.UpToDate;
            return latest.Revision > current.Revision ? UpdateState.RevisionAvailable : UpdateState.UpToDate;
        }
    }
}

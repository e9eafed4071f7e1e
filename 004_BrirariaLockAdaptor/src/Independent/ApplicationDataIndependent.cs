namespace Briraria.LockAdaptor.Independent
{
    using System;

    /// <summary>
    /// One program connected to the lock service: its end point, the type and release date it
    /// announced, its lock check once verified, and when it was last active.
    /// </summary>
    internal class ApplicationDataIndependent
    {
        public ApplicationDataIndependent(string endPoint, DateTime startActivateTime)
        {
            ApplicationEndPoint = endPoint;
            StartActivateTime = startActivateTime;
        }

        public string ApplicationEndPoint { get; private set; }

        public ApplicationType? ApplicationType { get; set; }

        public bool IsMaxInstanceLimit { get; set; }

        public LockControlIndependent LockControl { get; set; }

        public string ReleaseDate { get; set; }

        public DateTime StartActivateTime { get; set; }
    }
}

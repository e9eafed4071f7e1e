/*
 * Keeps pending jobs in a list behind one lock, so any thread can add jobs and each GetJob call
 * removes and returns a single highest-priority job.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BRIRARIA.Utils
{
    public class ThreadSafeJobManager<T>:IDisposable where T:class, IThreadSafeJob
    {
        readonly List<T> _jobs;
        readonly object _jobsLock;

        public ThreadSafeJobManager()
        {
            _jobs = new List<T>();
            _jobsLock = new object();
        }


        public void Dispose()
        {
            _jobs?.Clear();
        }

        public void AddJob(T newJob)
        {
            lock (_jobsLock)
            {
                _jobs.Add(newJob);
            }
        }

        public T GetJob()
        {
            lock (_jobsLock)
            {
                // OrderByDescending is stable, so equal priorities come out in insertion order;
                // with priorities 1, 5, 5 the first 5 added wins, and an empty list gives null.
                var workingJob = _jobs.OrderByDescending(job => job.Priority).FirstOrDefault();
                if (workingJob != null)
                    _jobs.Remove(workingJob);
                return workingJob;
            }
        }
    }
}

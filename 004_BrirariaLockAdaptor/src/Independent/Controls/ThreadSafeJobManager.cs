namespace Briraria.LockAdaptor.Independent.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /**********************************************************/
    // Management of all jobs which should run in another thread.
    // The jobs should execute one by one.
    /**********************************************************/
    internal class ServiceJob : IThreadSafeJob
    {
        #region Properties

        /// <summary>
        /// Define the priority that jobs should execute.
        /// </summary>
        public ThreadPriority Priority { get; set; }

        /// <summary>
        /// Define the kind of job.
        /// </summary>
        public ServiceJobKind JobKind { get; set; }

        /// <summary>
        /// Additional information appropriate with a kind of job.
        /// </summary>
        public object Data { get; set; }

        #endregion

        #region Constructors

        public ServiceJob(ThreadPriority priority, ServiceJobKind jobKind, object data)
        {
            this.Priority = priority;
            this.JobKind = jobKind;
            this.Data = data;
        }

        #endregion
    }

    /// <summary>
    /// Holds pending jobs under _jobsLock. GetJob removes the job it returns.
    /// </summary>
    internal class ThreadSafeJobManager<T> : IDisposable where T : IThreadSafeJob
    {
        #region MembersPrivate

        private readonly List<T> _jobs = new List<T>();
        private readonly Object _jobsLock = new Object();

        #endregion

        #region Public Methods

        public void Dispose()
        {
            _jobs.Clear();
        }

        public void AddJob(T newJob)
        {
            //Add job to jobs container with thread safe.
            lock (this._jobsLock)
            {
                this._jobs.Add(newJob);
            }
        }

        /// <summary>
        /// Returns the highest-priority job. Ties go to the earliest added because the comparison
        /// is strict. For example, with Normal, AboveNormal, AboveNormal, the job at index 1 is
        /// returned. An empty list returns default(T).
        /// </summary>
        public T GetJob()
        {
            //Get a job which have highest priority with thread safe.
            lock (this._jobsLock)
            {
                int indexOfJobToReturn = -1;
                ThreadPriority higherPriority = ThreadPriority.Lowest;

                for (int index = 0; index < this._jobs.Count; index++)
                {
                    // Select a job which has highest priority.
                    if (this._jobs[index].Priority == ThreadPriority.Highest)
                    {
                        indexOfJobToReturn = index;
                        break;
                    }

                    // The index 0 check makes the first job the starting candidate even when its
                    // priority is Lowest. Without it, a list holding only Lowest jobs would return
                    // default(T).
                    if (index == 0 || this._jobs[index].Priority > higherPriority)
                    {
                        indexOfJobToReturn = index;
                        higherPriority = this._jobs[index].Priority;
                    }
                }

                if (indexOfJobToReturn != -1)
                {
                    var jobToReturn = this._jobs[indexOfJobToReturn];
                    this._jobs.RemoveAt(indexOfJobToReturn);
                    return jobToReturn;
                }
                return default(T);
            }
        }

        #endregion
    }
}

/*
 * Sets the creation, last-access and last-write times of a file to one value, swallowing any
 * exception.
 */
using System;
using System.IO;

namespace Briraria.Lock
{
    public static class Tools
    {
        public static void ChangeFileDateAttributes(string path, DateTime dateTime)
        {
            try
            {
                // All three calls share one try block, so if one throws, the calls after it are
                // skipped silently.
                File.SetCreationTime(path, dateTime);
                File.SetLastAccessTime(path, dateTime);
                File.SetLastWriteTime(path, dateTime);
            }
            catch { }//no report required 
        }
    }
}

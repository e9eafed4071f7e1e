/*
 * Appends lines of text to a file under a process-wide lock and turns byte arrays into images.
 */
using System.IO;

namespace BRIRARIA.Utils
{
    public static class WriteToFile
    {
        private static readonly object Lock = new object();

        public static bool Write(string filePath, string value)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new FileNotFoundException("File path is null or empty ", filePath);

            // A bare file name such as "log.txt" has an empty directory part, which
            // Directory.Exists rejects, so it throws too.
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                throw new FileNotFoundException("Directory not found ", filePath);

            // Null or empty text writes nothing and returns false.
            if (string.IsNullOrEmpty(value))
                return false;

            lock (Lock)
            {
                try
                {
                    // Opens in append mode, so each call adds one line after the existing content.
                    using (StreamWriter sw = new StreamWriter(filePath, true))
                    {
                        sw.WriteLine(value);
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (System.Exception exp)
                {

                    throw new System.Exception(exp.Message);

                }


            }

            return true;

        }



        public static System.Drawing.Image GetImage(byte[] data)
        {

            try
            {
                // The stream is left undisposed because the image may keep reading from it; null
                // or unreadable data yields null.
                MemoryStream ms = new MemoryStream(data);
                System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                return image;
            }
            catch { return null; }



        }

    }

}

/*
 * Converts grid positions to weekday and label strings, maps weekday names back to codes, and
 * appends text lines to a file. GetDayType and GetDayCode share codes 0 to 5, and GetDayCode also
 * accepts a seventh name as 6. No state is kept between calls.
 */
using System;
using CommonLayer.Variables;
using System.IO;

namespace BusinessLayer
{
    public class BL_General
    {
        public BL_General()
        {
    
        }
        /// <summary>
        /// Only row 0 yields a label; every other row yields an empty string.
        /// </summary>
        public string GetRingType(int row, ref string zangTime)
        {
            switch (row)
            {
                case 0:
                    return "زنگ ششم";
                default:
                    return string.Empty;
            }
            
        }

        public string GetDayType(int col)
        {
            switch (col)
            { 
                case 0:
                    return "شنبه";
                case 1:
                    return "يکشنبه";
                case 2:
                    return "دوشنبه";
                case 3:
                    return "سه شنبه";
                case 4:
                    return "چهارشنبه";
                case 5:
                    return "پنجشنبه";
                default:
                    return string.Empty;
            }

        }

        public int GetDayCode(string day)
        {
            // Stripping spaces and unifying the two forms of yeh lets differently typed input
            // match, which is why case 3 has no space: the two-word name from GetDayType(3)
            // collapses to one word and returns 3.
            day = day.Replace(" ", "").Replace("ی", "ي");
            switch (day)
            {
                 case  "شنبه":
                        return 0;
                case "يکشنبه":
                        return 1;
                case "دوشنبه":
                        return 2;
                case "سهشنبه":
                        return 3;
                case "چهارشنبه":
                        return 4;
                case "پنجشنبه":
                        return 5;
                case "جمعه":
                        return 6;
                // Unknown names return -1 instead of throwing.
                default:
                        return -1;
            }
        }

        /// <summary>
        /// Code 1 and code 0 each map to a fixed title; any other code gives an empty string.
        /// </summary>
        public string GetJensiat(int sxCode)
        {
              if (1 == sxCode)
                  return "آقاي";
            else if (0 == sxCode)
                  return "خانم";
            else
                return string.Empty;
        }

        public static void InsertDataToFile(string Line, string FilePath)
        {
            string path = FilePath;
            if (!File.Exists(path))
            {
                StreamWriter sw = File.CreateText(path);
                sw.Close();
            }
            // Append mode keeps earlier lines, so each call adds Line plus a line terminator at
            // the end.
            using (StreamWriter sw = new StreamWriter(path, true))
            {
                sw.WriteLine(Line);
            }
        }
    }
}

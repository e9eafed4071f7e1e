/*
 * Extends LockAdaptor with a device count, a server address and up to ten device serial ranges.
 * Constructors let the base class process the lock data, then read these values from the inherited
 * dictionary, and CreateLockData writes them back under the same keys. Serial ranges travel as
 * text like "11-22,33-44" and are held in a 10-by-2 int array. Row i holds the low and high serial
 * of range i, and GetDeviceSerialRangeStr and GetDeviceSerialRangeMatrix convert between the two
 * forms.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    public class ParkometerServiceLockAdapter : LockAdaptor
    {                
        public int NumberOfDevice { get; private set; }
        public string ServerIp { get; private set; }
        /// <summary>
        /// Null when the stored range text was empty or absent. Otherwise it has 10 rows, and
        /// unused rows are left as 0-0.
        /// </summary>
        public int[,] DeviceSerialRange { get; private set; }

        
        /// <summary>
        /// A null ServerIp formats as empty text, and a null range matrix yields an empty
        /// DEVICESERIALRANGE value.
        /// </summary>
        protected override string CreateLockData()
        {
            return base.CreateLockData() +
                    string.Format("<>NUMBEROFDEVICE={0}" +                                                                      
                                  "<>SERVERIP={1}" +
                                  "<>DEVICESERIALRANGE={2}",
                                  NumberOfDevice,                                  
                                  ServerIp,
                                  GetDeviceSerialRangeStr(DeviceSerialRange));
        }

        public ParkometerServiceLockAdapter(System.Collections.Generic.IList<string> listLockData)
            : base(listLockData)
        {
            SetWinServiceLockAdaptorProperties(dictionary);
        }

        public ParkometerServiceLockAdapter(string lockData)
            : base(lockData)
        {
            SetWinServiceLockAdaptorProperties(dictionary);
        }
        
        /// <summary>
        /// A missing device count becomes 0 through Convert.ToInt32, while non-numeric text throws
        /// out of the constructor.
        /// </summary>
        private void SetWinServiceLockAdaptorProperties(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            string parameter = string.Empty;

            if (dictionary == null)
                return;            

            dictionary.TryGetValue("NUMBEROFDEVICE", out parameter);
            NumberOfDevice = Convert.ToInt32(parameter);

            dictionary.TryGetValue("SERVERIP", out parameter);
            ServerIp = (string.IsNullOrEmpty(parameter)) ? string.Empty : parameter;

            dictionary.TryGetValue("DEVICESERIALRANGE", out parameter);            
            DeviceSerialRange = GetDeviceSerialRangeMatrix(parameter);

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out parameter);
                // Reserved text of "0", or empty text, yields no bytes. Otherwise ReservedItemsLen
                // is the character count and the bytes are big-endian UTF-16, two per character.
                // Any failure in this step is swallowed.
                if (parameter != null && parameter != "0" && !string.IsNullOrEmpty(parameter))
                {
                    this.ReservedItemsLen = parameter.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(parameter);
                }
                else
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }        
        
        /// <summary>
        /// Walks the rows in order and stops at the first 0-0 row, so a range stored as 0-0 also
        /// ends the list and no row after it is written. Rows [11,22], [33,44], [0,0] give
        /// "11-22,33-44". A null matrix throws inside the try and the method returns empty text.
        /// </summary>
        private string GetDeviceSerialRangeStr(int[,] parkometerMatrixRange)
        {
            string deviceSerialRange = string.Empty;
            try
            {
                //length of dimension with index 0 = 10, can contain 10 list of serial
                for (int i = 0; i < parkometerMatrixRange.GetLength(0); i++)
                {
                    if (parkometerMatrixRange[i, 0] == 0 && parkometerMatrixRange[i, 1] == 0)
                    {
                        break;
                    }
                    else
                    {
                        deviceSerialRange = (string.IsNullOrEmpty(deviceSerialRange)) ? string.Format("{0}-{1}", parkometerMatrixRange[i, 0], parkometerMatrixRange[i, 1]) :
                                            string.Format("{0},{1}-{2}", deviceSerialRange, parkometerMatrixRange[i, 0], parkometerMatrixRange[i, 1]);
                    }
                }
            }
            catch
            {
            }

            return deviceSerialRange;
        }
        
        /// <summary>
        /// Fills rows in the order the comma-separated pieces appear. A piece without a '-', a
        /// non-integer part or an eleventh range throws, and the catch keeps whatever was written
        /// before the failure. For example, "11-22,x-5,33-44" leaves only row 0 set.
        /// </summary>
        private int[,] GetDeviceSerialRangeMatrix(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            else
            {
                int[,] range = new int[10, 2];
                try
                {
                    //Range should be look like 11-22,33-44,55-66, maximun 10 range                    
                    string[] array = value.Split(new char[] { ',' });
                    if (array.Length == 0)
                        return range;

                    int counter = 0;
                    foreach (string line in array)
                    {
                        string[] lineArray = line.Split(new char[] { '-' });
                        range[counter, 0] = int.Parse(lineArray[0]);
                        range[counter, 1] = int.Parse(lineArray[1]);
                        counter++;
                    }                    
                }
                catch
                {
                }

                return range;
            }
        }
    }
}

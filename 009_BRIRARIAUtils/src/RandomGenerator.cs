/*
 * Issues random user ids within a range, each paired with a card number derived from the id, and
 * keeps both unique across runs. The static constructor loads earlier pairs from
 * GeneratedNumbers.bin in the application base directory into two hash sets. Each generator draws
 * values through GetRandomLongWithTime, rejects ids already issued, and appends every accepted
 * pair to the file as a 12-byte record: an 8-byte id followed by a 4-byte card number.
 * GenerateUniqueRandomNumbers also rejects ids whose card number is taken, while
 * GenerateUniqueRandomNumbersOld checks only the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using System.IO;
namespace BRIRARIA.Utils
{
    public class RandomGenerator
    {
        /// <summary>
        /// Assigned in the static constructor. Both generators append to this path, and
        /// FileMode.Append creates the file if it is missing.
        /// </summary>
        private static readonly string FilePath = string.Empty;

        static HashSet<long> _UserIdNumbers;
        static HashSet<int> _cardNumbers = new HashSet<int>();
        static RandomGenerator()
        {
            FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"GeneratedNumbers.bin");
            _UserIdNumbers = new HashSet<long>();
            if (!File.Exists(FilePath)) return;
            
            // Holds exactly 683 records (8196 bytes), so a full read ends on a record boundary.
            var buffer = new byte[12 * 683];
            using (FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {

                long remaining = stream.Length;
                while (remaining > 0)
                {
                    int toRead = (int)Math.Min(buffer.Length, remaining);
                    int bytesReaded = stream.Read(buffer, 0, toRead);
                    remaining -= bytesReaded;

                    for (int i = 0; i < bytesReaded; i+= 12)
                    {
                        // Stops at trailing bytes too short to form a whole 12-byte record.
                        if (i + 12 > bytesReaded) break;
                        var _usrId = BitConverter.ToInt64(buffer, i);
                        // Reads the same layout that the generators write. BitConverter uses the
                        // host byte order, which matches BinaryWriter's little-endian output on
                        // little-endian machines.
                        var _cardNumber = BitConverter.ToInt32(buffer, i + 8);
                        _UserIdNumbers.Add(_usrId);
                        _cardNumbers.Add(_cardNumber);
                    }
                }
            }
        }
        public static List<Tuple<long,int>> GenerateUniqueRandomNumbers(long min, long max, int count)
        {
            if (min > max){ throw new ArgumentException("ابتدای بازه نباید از انتهای بازه بزرگتر باشد");}
            // تعداد اعداد ممکن در بازه
            long possibleNumbersCount = max - min + 1;
            // Subtracts ids already issued inside the range. For example, min 1 and max 10 give 10
            // possible ids; with 3 already issued, at most 7 more can be requested.
            long issuedInRange = _UserIdNumbers.LongCount(id => id >= min && id <= max);
            if (count > possibleNumbersCount - issuedInRange) { throw new ArgumentException("تعداد درخواستی بیشتر از تعداد اعداد موجود در بازه است");}
            var generatedNumbers = new List<Tuple<long, int>>();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // FileShare.None blocks other writers while the batch is written.
                using (FileStream stream = new FileStream(FilePath, FileMode.Append, FileAccess.Write,FileShare.None))
                {
                    using (var binaryWriter = new BinaryWriter(stream))
                    {
                        // Loops until count new pairs are found; if the card numbers run out of
                        // unused values this never ends.
                        while (generatedNumbers.Count < count)
                        {
                            long randomValue = GetRandomLongWithTime(rng, min, max);

                            // بررسی تکراری نبودن
                            if (!_UserIdNumbers.Contains(randomValue))
                            {
                                var cardNumber = CardNumberOf(randomValue);
                                // Different ids can map to the same card number (for example 5 and
                                // int.MaxValue + 5), so the card number is checked separately.
                                if (!_cardNumbers.Contains(cardNumber))
                                {
                                    generatedNumbers.Add(Tuple.Create(randomValue, cardNumber));
                                    _UserIdNumbers.Add(randomValue);
                                    _cardNumbers.Add(cardNumber);

                                    // The sets and the file are updated together, so the pair is
                                    // seen as issued both in this process and on the next load.
                                    binaryWriter.Write(randomValue);
                                    binaryWriter.Write(cardNumber);
                                }
                                
                            }
                        }
                    }
                }
            }
            return generatedNumbers;
        }
        /// <summary>
        /// Maps an id to a card number counting down from int.MaxValue. For ids up to int.MaxValue
        /// the result is int.MaxValue minus the id, so 100 gives 2147483547. For larger ids the
        /// excess over int.MaxValue is taken modulo int.MaxValue and then subtracted, so
        /// int.MaxValue + 5 gives 2147483642.
        /// </summary>
        private static int CardNumberOf(long randomValue)
        {
            var endPoint = randomValue > int.MaxValue ? (randomValue - int.MaxValue): randomValue;
            var startPoint = int.MaxValue;

            return (int)(randomValue > startPoint ? startPoint - (endPoint % startPoint) : startPoint - endPoint);
        }
        /// <summary>
        /// Issues ids only and writes each with its derived card number in the 12-byte layout.
        /// </summary>
        public static List<long> GenerateUniqueRandomNumbersOld(long min, long max, int count)
        {
            if (min > max)
            {
                throw new ArgumentException("ابتدای بازه نباید از انتهای بازه بزرگتر باشد");
            }

            // تعداد اعداد ممکن در بازه
            long possibleNumbersCount = max - min + 1;
            long issuedInRange = _UserIdNumbers.LongCount(id => id >= min && id <= max);

            if (count > possibleNumbersCount - issuedInRange)
            {
                throw new ArgumentException("تعداد درخواستی بیشتر از تعداد اعداد موجود در بازه است");
            }

            var generatedNumbers = new List<long>();


            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                using (FileStream stream = new FileStream(FilePath, FileMode.Append, FileAccess.Write))
                {
                    using (var binaryWrite = new BinaryWriter(stream))
                    {
                        while (generatedNumbers.Count < count)
                        {
                            long randomValue = GetRandomLongWithTime(rng, min, max);

                            // بررسی تکراری نبودن و انطباق نهایی با بازه
                            if (randomValue >= min && randomValue <= max && !_UserIdNumbers.Contains(randomValue))
                            {
                            
                                _UserIdNumbers.Add(randomValue);
                                generatedNumbers.Add(randomValue);
                                var cardNumber = CardNumberOf(randomValue);
                                _cardNumbers.Add(cardNumber);
                                binaryWrite.Write(randomValue);
                                binaryWrite.Write(cardNumber);
                            }
                        }
                    }
                }
               
            }

            return generatedNumbers;
        }


        /// <summary>
        /// Returns a value in [min, max] by rejection sampling. Each attempt XORs 8 cryptographic
        /// random bytes with a time-and-Guid value computed once per call, and draws that fall into
        /// the final partial block of the ulong range are retried so that every offset is equally
        /// likely.
        /// </summary>
        private static long GetRandomLongWithTime(RandomNumberGenerator rng, long min, long max)
        {
            if (min == max) return min;
            // For example, min 1 and max 10 give a range of 10.
            ulong range = (ulong)(max - min + 1);
           
            ulong usedRange;
            byte[] randomBytes = new byte[sizeof(ulong)];

            long timeComponent = DateTime.UtcNow.Ticks ^ Guid.NewGuid().GetHashCode();
            do
            {
                rng.GetBytes(randomBytes);
                usedRange = (BitConverter.ToUInt64(randomBytes, 0)) ^ (ulong)timeComponent;
            } while (usedRange > (ulong.MaxValue - (((ulong.MaxValue % range) + 1) % range)));


            // The remainder falls in 0..range-1, and adding min shifts it into [min, max]; with
            // min 1 it gives 1..10.
            var randomValue = (long)((usedRange% range) + (ulong)min);

            return randomValue;
        }

       
       
    }
}

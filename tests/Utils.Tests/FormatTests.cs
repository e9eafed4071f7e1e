/*
 * Tests utility code: export fields turning a clock record into column values, the export
 * manager's valid-person check against a list filled from another task, Persian dates and address
 * parsing, and RandomGenerator refusing a draw beyond its range. The second test changes static
 * state in Common and resets it afterwards.
 */
using System;
using System.Threading.Tasks;
using BRIRARIA.Utils;
using BrirariaClocks;
using Xunit;

namespace Utils.Tests
{
    public class FormatTests
    {
        /// <summary>
        /// Key 12345 punched at 08:30 on 5 January 2024, shared as input by several tests.
        /// </summary>
        private static readonly ClockRecord Punch = new ClockRecord { ID = 12345, DateTime = new DateTime(2024, 1, 5, 8, 30, 0) };

        [Fact]
        public void ExportFieldsFormatTheRecord()
        {
            var time = new DBExportFieldInOutTime(new DBField("T", typeof(string), 10, false), DBExportTimeFormat.Normal24, true);
            Assert.Equal("08:30", time.GetValue(1, 1, Punch));
            // ParsData reads fields split by \x01, the format's number and then a flag; in Minute
            // format 08:30 becomes 8 * 60 + 30 = 510.
            time.ParsData(((int)DBExportTimeFormat.Minute) + "\x01" + false);
            Assert.Equal("510", time.GetValue(1, 1, Punch));

            var card = new DBExportFieldCardNumber(new DBField("C", typeof(string), 10, false), 8, '0');
            // Width 8, padded with '0': 12345 becomes 00012345.
            Assert.Equal("00012345", card.GetValue(1, 1, Punch));
            // number columns: the card number, and key 0 for a normal record
            Assert.Equal(678L, new DBExportFieldCardNumber(new DBField("C", typeof(long), 10, false)).GetValue(1, 1, new ClockRecord { ID = 12345, CardId = 678 }));
            Assert.Equal(0, new DBExportFieldSpecialData(new DBField("M", typeof(int), 1, false), DBExportSpecialDataType.MVClockKey).GetValue(1, 1, Punch));

            var constant = new DBExportFieldConstantString(new DBField("K", typeof(string), 10, false));
            constant.ParsData("IN");
            Assert.Equal("IN", constant.GetValue(1, 1, Punch));
            // After ParsData("IN") the column's size follows the constant's length of 2.
            Assert.Equal(2, constant.DbField.Size);
        }

        [Fact]
        public void ValidPersonCheckWaitsForTheListBeingFilled()
        {
            // Method 1 answers from the valid-person list, which the service fills under its lock a moment after it starts.
            var export = new DBExportManager { IsActive = true, IsValidPersonMethodType = true };
            // Static setting read by the check; the finally block sets it back to 0 for other
            // tests.
            Common.EtsValidPerson_Method = 1;
            export.EtsValidPersonListMain.Clear();
            var fill = Task.Run(() =>
            {
                System.Threading.Thread.Sleep(1000);
                // Same lock the service fills under; the range 07:30 to 09:30 covers the punch.
                lock (Common.EtsValidPersonListLock)
                    export.EtsValidPersonListMain.Add(new Common.ValidEmployeeRange { KeyNumber = Punch.ID, BeginInterval = Punch.DateTime.AddHours(-1), EndInterval = Punch.DateTime.AddHours(1) });
            });
            try
            {
                // The expected "1" relies on the entry that the task adds about a second later.
                Assert.Equal("1", export.SaveRecordToWebservice(1, 1, Punch));
            }
            finally
            {
                // Awaited before clearing, so the task's Add cannot land after the Clear.
                fill.Wait();
                Common.EtsValidPerson_Method = 0;
                export.EtsValidPersonListMain.Clear();
            }
        }

        [Fact]
        public void PersianDatesAndVersions()
        {
            var nowruz = new DateTime(2023, 3, 21, 8, 30, 0);
            // 21 March 2023 is 1 Farvardin 1402.
            Assert.Equal("1402/01/01", nowruz.ToPersianDateString());
            Assert.Equal("14020101", DateTimeUtils.ToPersianDateString(nowruz, PersianDateFormat.YYYYMMDD));
            Assert.Equal("1402/01/01 08:30", nowruz.ToPersianDateString(PersianDateFormat.YearMonthDayWithSlash, true));
            Assert.Equal(nowruz, DateTimeUtils.PersianToDateTime("1402/01/01", "08:30"));
            Assert.Throws<FormatException>(() => "1402".PersianToDateTime());
            // Surrounding spaces are dropped and missing parts become 0.
            Assert.Equal(new Version(1401, 2, 0, 0), CommonStatic.VersionFormat(" 1401.2 "));
            Assert.Equal("10.0.0.5", "10.0.0.5:4370".ToIp());
            Assert.Equal(4370, "10.0.0.5:4370".ToPort());
        }

        [Fact]
        public void IdsRunningOutOfTheRangeAreRefused()
        {
            // ids 100 and 101 are issued once (kept in GeneratedNumbers.bin beside the tests); a third asks for more than remain
            var issue = Task.Run(() => Assert.Throws<ArgumentException>(() => { for (var i = 0; i < 3; i++) RandomGenerator.GenerateUniqueRandomNumbers(100, 101, 1); }));
            // Run on a task with a timeout, so a draw that never ends fails instead of hanging the
            // run.
            Assert.True(issue.Wait(TimeSpan.FromSeconds(10)), "still drawing ids");
        }
    }
}

// Stand-in for the parking library (the maker's library is not in the tree): it stores each
// card passage in table ParkingRecords of the parking database and tells the clock the outcome.
using System;
using System.Data.SqlClient;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.Parking
{
    public class Parking
    {
        private readonly string _connectionString;
        private readonly ParkingIOState _ioState;
        private readonly ParkingEntranceType _entranceType;
        private readonly ParkingExitType _exitType;
        private readonly int _paymentRoleId;

        public Parking(string connectionString, ParkingIOState ioState, ParkingEntranceType entranceType,
            ParkingExitType exitType, int paymentRoleId)
        {
            _connectionString = connectionString;
            _ioState = ioState;
            _entranceType = entranceType;
            _exitType = exitType;
            _paymentRoleId = paymentRoleId;
        }

        public bool SaveRecord(long cardNo, DateTime dateTime, int hardwareCode, out string result)
        {
            string message, detailResult;
            var saved = SaveRecord(cardNo, dateTime, hardwareCode, out result, out message, out detailResult);
            return saved;
        }

        /// <summary>
        /// An exit needs an open entrance of the same card; an entrance needs none open. The
        /// direction of an In_Out gate follows the card's last passage.
        /// </summary>
        public bool SaveRecord(long cardNo, DateTime dateTime, int hardwareCode, out string result, out string message,
            out string detailResult)
        {
            using (var connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                bool isInside;
                using (var last = new SqlCommand(
                    "SELECT TOP 1 IsEntrance FROM ParkingRecords WHERE CardNo = @CardNo ORDER BY RecordDateTime DESC", connection))
                {
                    last.Parameters.AddWithValue("@CardNo", cardNo);
                    var value = last.ExecuteScalar();
                    isInside = value != null && value != DBNull.Value && Convert.ToBoolean(value);
                }

                var isEntrance = _ioState == ParkingIOState.Entrance || (_ioState == ParkingIOState.In_Out && !isInside);
                if (isEntrance == isInside)
                {
                    result = "0";
                    message = isEntrance ? "Already inside" : "No entrance";
                    detailResult = $"card {cardNo}";
                    return false;
                }

                using (var insert = new SqlCommand(
                    "INSERT INTO ParkingRecords (CardNo, RecordDateTime, HardwareCode, IsEntrance, PaymentRoleId) " +
                    "VALUES (@CardNo, @RecordDateTime, @HardwareCode, @IsEntrance, @PaymentRoleId)", connection))
                {
                    insert.Parameters.AddWithValue("@CardNo", cardNo);
                    insert.Parameters.AddWithValue("@RecordDateTime", dateTime);
                    insert.Parameters.AddWithValue("@HardwareCode", hardwareCode);
                    insert.Parameters.AddWithValue("@IsEntrance", isEntrance);
                    insert.Parameters.AddWithValue("@PaymentRoleId", _paymentRoleId);
                    insert.ExecuteNonQuery();
                }
                result = "1";
                message = isEntrance ? "Welcome" : "Goodbye";
                detailResult = $"card {cardNo} {(isEntrance ? _entranceType.ToString() : _exitType.ToString())}";
                return true;
            }
        }
    }
}

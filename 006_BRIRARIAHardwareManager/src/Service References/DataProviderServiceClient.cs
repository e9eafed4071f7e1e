// Client of the data-provider WCF service (its service reference was missing): the one operation the
// manager calls, the official calendar days of a year. The endpoint comes from the program's
// .config (client endpoint for contract DataProviderServiceClient.IDataProviderService).
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using EtsTimeAttendanceExport.EtsTimeAttendanceServiceReference;

namespace BRIRARIA.HardwareManager.DataProviderServiceClient
{
    [DataContract(Name = "CalendarDayTypeDetail", Namespace = "http://schemas.datacontract.org/2004/07/DataProviderService.Models")]
    public class CalendarDayTypeDetail
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Description { get; set; }
    }

    [ServiceContract(ConfigurationName = "DataProviderServiceClient.IDataProviderService")]
    public interface IDataProviderService
    {
        [OperationContract]
        CalendarDayTypeDetail[] GetAllCalendarDayTypeDetails(int year, CalendarType calendarType);
    }

    public class DataProviderServiceClient : ClientBase<IDataProviderService>, IDataProviderService
    {
        public DataProviderServiceClient()
        {
        }

        public CalendarDayTypeDetail[] GetAllCalendarDayTypeDetails(int year, CalendarType calendarType) =>
            Channel.GetAllCalendarDayTypeDetails(year, calendarType);
    }
}

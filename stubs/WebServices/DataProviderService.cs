// Stand-in for the data-provider WCF service that 006's DataProviderServiceClient calls
// (basicHttpBinding, SOAP 1.1, contract IDataProviderService in http://tempuri.org/).
//   GetAllCalendarDayTypeDetails(year, calendarType): the official holidays of that solar (Persian)
//   year that fall on fixed solar dates, each with its Gregorian date, computed with PersianCalendar.
// Address: http://127.0.0.1:18085/DataProviderService.svc
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace WebServices
{
    public static class DataProviderService
    {
        static readonly XNamespace Tns = "http://tempuri.org/";
        public static readonly XNamespace Contract = "http://schemas.datacontract.org/2004/07/DataProviderService.Models";

        // (month, day, description) of the holidays on fixed solar dates
        static readonly (int Month, int Day, string Description)[] SolarHolidays =
        {
            (1, 1, "نوروز"), (1, 2, "نوروز"), (1, 3, "نوروز"), (1, 4, "نوروز"),
            (1, 12, "روز جمهوری اسلامی"), (1, 13, "روز طبیعت"),
            (3, 14, "رحلت امام خمینی"), (3, 15, "قیام ۱۵ خرداد"),
            (11, 22, "پیروزی انقلاب اسلامی"), (12, 29, "ملی شدن صنعت نفت"),
        };

        public static void Handle(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                Program.Reply(context, 404, "text/plain", "not found");
                return;
            }
            var soap = SoapRequest.Read(context);
            if (soap.Name != "GetAllCalendarDayTypeDetails")
            {
                soap.Fault(context, "Unknown operation " + soap.Name);
                return;
            }
            int year;
            if (!int.TryParse(soap.Text("year"), out year) || year < 1 || year > 9377)
            {
                soap.Fault(context, "Invalid solar year " + soap.Text("year"));
                return;
            }
            var calendar = new PersianCalendar();
            var days = SolarHolidays
                .Where(h => h.Day <= calendar.GetDaysInMonth(year, h.Month))
                .Select(h => new XElement(Contract + "CalendarDayTypeDetail",
                    new XElement(Contract + "Date", XmlConvert.ToString(calendar.ToDateTime(year, h.Month, h.Day, 0, 0, 0, 0), XmlDateTimeSerializationMode.Unspecified)),
                    new XElement(Contract + "Description", h.Description)));
            soap.Reply(context, new XElement(Tns + "GetAllCalendarDayTypeDetailsResponse",
                new XElement(Tns + "GetAllCalendarDayTypeDetailsResult",
                    new XAttribute(XNamespace.Xmlns + "a", Contract.NamespaceName), days)));
        }
    }
}

// Stand-in for the school service that 012's WCF client regLoginSoapClient calls (SOAP 1.1,
// namespace http://schoolservice.example/). It keeps what is sent, per school (schoolID and
// schoolCode name the same school):
//   sendTransaction / sendTrackingTransaction  the transactions (student, date, time, type);
//                                              returns how many were kept, -1 if the lists differ
//   sendControlMessage                         the control message; returns 1
//   updateReaderID / updateCardReaderID        each member's reader ID; false if the lists differ
//   getStudentsList                            the students sent for the school, in first-seen order
//   getStudentsData                            JSON of those students, their reader IDs, transactions
//                                              and the school's control messages
// Address: http://127.0.0.1:18083/regLogin.asmx
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace WebServices
{
    /// <summary>
    /// Keeps each school's students, reader IDs, transactions and control messages in memory under
    /// one lock, keyed by schoolID, else schoolCode, else the empty string. School.Get adds an
    /// unknown student on first mention, so any transaction or reader update also enrols that
    /// student, and getStudentsList follows that order. The transaction calls take a count
    /// (arrayLen, or the number of IDs) and answer -1, keeping nothing, if the IDs, times or
    /// base64-decoded type bytes are fewer. Reader updates answer false in the same case; for
    /// example, arrayLen 3 with two readerIDs gives false.
    /// </summary>
    public static class SchoolService
    {
        static readonly XNamespace Ns = "http://schoolservice.example/";
        static readonly object Lock = new object();
        static readonly Dictionary<string, School> Schools = new Dictionary<string, School>();

        class Student
        {
            public string ID;
            public string ReaderID;
            public List<object> Transactions = new List<object>();
        }

        class School
        {
            public List<Student> Students = new List<Student>();
            public List<object> ControlMessages = new List<object>();

            public Student Get(string id)
            {
                var student = Students.FirstOrDefault(s => s.ID == id);
                if (student == null) Students.Add(student = new Student { ID = id });
                return student;
            }
        }

        public static void Handle(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                Program.Reply(context, 404, "text/plain", "not found");
                return;
            }
            var soap = SoapRequest.Read(context);
            XElement Result(object value) => new XElement(Ns + (soap.Name + "Response"), new XElement(Ns + (soap.Name + "Result"), value));
            lock (Lock)
            {
                var school = SchoolOf(soap.Text("schoolID") ?? soap.Text("schoolCode") ?? string.Empty);
                switch (soap.Name)
                {
                    case "sendTransaction":
                    case "sendTrackingTransaction":
                        var ids = soap.Strings(soap.Name == "sendTransaction" ? "Students" : "IDs");
                        var times = soap.Strings("Times");
                        var types = Convert.FromBase64String(soap.Text("transactionTypes") ?? string.Empty);
                        var count = soap.Name == "sendTransaction" ? int.Parse(soap.Text("arrayLen") ?? "0") : ids.Count;
                        if (count > ids.Count || count > times.Count || count > types.Length)
                        {
                            soap.Reply(context, Result(-1));
                            break;
                        }
                        for (int i = 0; i < count; i++)
                            school.Get(ids[i]).Transactions.Add(new
                            {
                                Date = soap.Text("Date"),
                                Time = times[i],
                                Type = types[i],
                                From = soap.Text("From"),
                                Tracking = soap.Name == "sendTrackingTransaction"
                            });
                        soap.Reply(context, Result(count));
                        break;
                    case "sendControlMessage":
                        school.ControlMessages.Add(new { Date = soap.Text("Date"), Time = soap.Text("Time"), Message = byte.Parse(soap.Text("Message")) });
                        soap.Reply(context, Result(1));
                        break;
                    case "updateReaderID":
                    case "updateCardReaderID":
                        var members = soap.Strings(soap.Name == "updateReaderID" ? "Students" : "Members");
                        var readers = soap.Strings("readerIDs");
                        var length = soap.Name == "updateReaderID" ? int.Parse(soap.Text("arrayLen") ?? "0") : members.Count;
                        var fits = length <= members.Count && length <= readers.Count;
                        if (fits)
                            for (int i = 0; i < length; i++)
                                school.Get(members[i]).ReaderID = readers[i];
                        soap.Reply(context, Result(fits));
                        break;
                    case "getStudentsList":
                        soap.Reply(context, new XElement(Ns + "getStudentsListResponse", SoapRequest.StringArray(Ns + "getStudentsListResult", school.Students.Select(s => s.ID))));
                        break;
                    case "getStudentsData":
                        soap.Reply(context, Result(JsonConvert.SerializeObject(new { school.Students, school.ControlMessages })));
                        break;
                    default:
                        soap.Fault(context, "Unknown operation " + soap.Name);
                        break;
                }
            }
        }

        static School SchoolOf(string code)
        {
            if (!Schools.TryGetValue(code, out var school)) Schools[code] = school = new School();
            return school;
        }
    }
}

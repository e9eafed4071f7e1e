/*
 * Sends two students' transactions for a brand-new school and reader through the generated SOAP
 * client. It then expects the same two ids back as that reader's student list.
 */
using System;
using LorneNia.ServiceReference1;
using Xunit;

namespace Clients.Tests
{
    [Collection("WebServices")]
    public class SchoolServiceClientTests
    {
        [Fact]
        public void SendTransaction_ThenTheStudentsAreListedBack()
        {
            // A fresh school name each run keeps rows from earlier runs under other schools, so
            // the exact two-item comparison can hold.
            var school = "school-" + Guid.NewGuid().ToString("N");
            var client = new regLoginSoapClient();
            try
            {
                var kept = client.sendTransaction(school, "reader-1", "1403/01/15",
                    new ArrayOfString { "1001", "1002" }, new ArrayOfString { "07:55", "08:02" }, new byte[] { 1, 1 }, 2);

                Assert.Equal(2, kept);
                Assert.Equal(new[] { "1001", "1002" }, client.getStudentsList(school, "reader-1"));
            }
            finally
            {
                client.Close();
            }
        }
    }
}

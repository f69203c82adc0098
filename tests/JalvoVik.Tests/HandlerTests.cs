/*
 * Checks Handler.ReadAvailability on an availability display, where only flight lines are kept and
 * split into their fields, and on other responses, which give no flights.
 */
using System.Collections.Generic;
using JalvoVik.ViewModels;
using Xunit;

namespace JalvoVik.Tests
{
    public class HandlerTests
    {
        [Fact]
        public void ReadsEachFlightLineOfAnAvailabilityResponse()
        {
            // The header fails the pattern, which needs a line number then a space, so two flights
            // are expected; the second line's double space and trailing "E0.739" still match.
            string response = "13DEC CGK/DPS\r\n" +
                              " 1 GA 402 J4 C4 Y9 CGKDPS 0600 0850\r\n" +
                              " 2 JT  30 Y9 M0 CGKDPS 1015 1300 E0.739\r\n";

            List<FlowDocumentItemViewModel> flights = new Handler().ReadAvailability(response);

            Assert.Equal(2, flights.Count);
            FlowDocumentItemViewModel first = flights[0];
            Assert.Equal(new[] { "1", "GA", "402", "J4 C4 Y9", "CGK", "DPS", "0600", "0850" },
                new[] { first.LineNumber, first.CarrierCode, first.FlightNumber, first.AvailableClassOfService,
                        first.Origin, first.Destination, first.StartTime, first.EndTime });
            Assert.Equal(new[] { "2", "JT", "30", "Y9 M0", "1015", "1300" },
                new[] { flights[1].LineNumber, flights[1].CarrierCode, flights[1].FlightNumber,
                        flights[1].AvailableClassOfService, flights[1].StartTime, flights[1].EndTime });
        }

        [Fact]
        public void AnyOtherResponseGivesNoFlightLine()
        {
            Assert.Empty(new Handler().ReadAvailability("OK - KX7PQA - END OF TRANSACTION"));
            // Neither response starts with digits followed by a space, so no line matches.
            Assert.Empty(new Handler().ReadAvailability("0GA402Y20DECCGKDPSAK2/06000850"));
        }
    }
}

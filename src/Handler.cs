using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;
using JalvoVik.ViewModels;
using JalvoVik.Views;

namespace JalvoVik
{
    /// <summary>
    /// Sees every terminal response. An availability display is shown again as a FlowDocumentView
    /// with one FlowDocumentItemView per flight line; any other response is left to the host.
    /// </summary>
    public class Handler
    {
        // " 1 GA 402 J4 C4 Y9 CGKDPS 0600 0850": line number, carrier, flight number, class-of-service
        // codes, city pair, departure and arrival times.
        private static readonly Regex availabilityLine = new Regex(
            @"^ *(\d+) +([A-Z0-9]{2}) *(\d{1,4}) +((?:[A-Z][A-Z0-9] +)+)([A-Z]{3})([A-Z]{3}) +(\d{4}) +(\d{4})");

        public void HandleOutputCommand(TerminalEventArgs e)
        {
            List<FlowDocumentItemViewModel> flights = ReadAvailability(e.TerminalResponse);
            if (flights.Count == 0)
                return;

            FlowDocumentView view = new FlowDocumentView();
            foreach (FlowDocumentItemViewModel flight in flights)
                view.Inlines.Add(new FlowDocumentItemView { DataContext = flight });

            FlowDocument screen = UIHelper.Instance.CurrentTEControl.TerminalRTB.Document;
            screen.Blocks.Clear();
            screen.Blocks.Add(view);
            e.Handled = true;
        }

        /// <summary>
        /// The flight lines of an availability display; none for any other response.
        /// </summary>
        public List<FlowDocumentItemViewModel> ReadAvailability(string response)
        {
            List<FlowDocumentItemViewModel> flights = new List<FlowDocumentItemViewModel>();
            foreach (string line in (response ?? "").Split('\n'))
            {
                Match flight = availabilityLine.Match(line);
                if (!flight.Success)
                    continue;

                flights.Add(new FlowDocumentItemViewModel
                {
                    LineNumber = flight.Groups[1].Value,
                    CarrierCode = flight.Groups[2].Value,
                    FlightNumber = flight.Groups[3].Value,
                    AvailableClassOfService = flight.Groups[4].Value.Trim(),
                    Origin = flight.Groups[5].Value,
                    Destination = flight.Groups[6].Value,
                    StartTime = flight.Groups[7].Value,
                    EndTime = flight.Groups[8].Value
                });
            }
            return flights;
        }
    }
}

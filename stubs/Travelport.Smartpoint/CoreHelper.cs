// Stand-in for the Smartpoint host SDK: a plain replacement written from the plug-in's calls, not the host's own code.
using System;
using System.Linq;
using Travelport.Smartpoint.Controls;

namespace Travelport.Smartpoint.Helpers.Core
{
    public class CoreHelperEventArgs : EventArgs
    {
    }

    public class TerminalEventArgs : EventArgs
    {
        public string TerminalEntry { get; set; }
        public string TerminalResponse { get; set; }
        public bool Handled { get; set; }
    }

    public class CoreHelper
    {
        public static CoreHelper Instance { get; } = new CoreHelper();

        public event EventHandler<CoreHelperEventArgs> OnSmartpointReady;

        public TerminalCommunication TerminalCommunication { get; } = new TerminalCommunication();

        /// <summary>
        /// The host calls this once its window and terminal can be used.
        /// </summary>
        public void ReportSmartpointReady()
        {
            OnSmartpointReady?.Invoke(this, new CoreHelperEventArgs());
        }
    }

    /// <summary>
    /// Carries entries to the host and its responses back to a terminal. The stand-in host ends a
    /// booking on ET with a new record locator and answers any other entry with the entry itself.
    /// </summary>
    public class TerminalCommunication
    {
        private const string locatorCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private readonly Random random = new Random();

        public event EventHandler<TerminalEventArgs> OnTerminalPreSend;
        public event EventHandler<TerminalEventArgs> OnTerminalPreResponse;

        /// <summary>
        /// Sends an entry as if typed in the terminal; the response is shown there when display is set
        /// and no plug-in handled it.
        /// </summary>
        public void SendEntry(string entry, TEControl terminal, bool display)
        {
            TerminalEventArgs args = new TerminalEventArgs { TerminalEntry = entry };
            OnTerminalPreSend?.Invoke(this, args);
            if (args.Handled)
                return;

            args.TerminalResponse = entry;
            if (entry.Trim().ToUpper() == "ET")
            {
                string locator = new string(Enumerable.Range(0, 6).Select(i => locatorCharacters[random.Next(locatorCharacters.Length)]).ToArray());
                args.TerminalResponse = "OK - " + locator + " - END OF TRANSACTION";
            }

            OnTerminalPreResponse?.Invoke(this, args);
            if (display && !args.Handled)
                terminal.ShowResponse(args.TerminalResponse);
        }
    }
}

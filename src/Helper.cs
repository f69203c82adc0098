using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;

namespace JalvoVik
{
    static class Helper
    {
        /// <summary>
        /// Sends an entry to the host for the current terminal, as if the agent had typed it; the
        /// response shows in the terminal only when showResponse is set.
        /// </summary>
        public static void SendTerminalCommand(string entry, bool showResponse)
        {
            CoreHelper.Instance.TerminalCommunication.SendEntry(entry, UIHelper.Instance.CurrentTEControl, showResponse);
        }
    }
}

// Does the host's part, and no more: opens the stand-in host's terminal window, starts the plug-in
// and reports the host ready. Run it from the folder that holds DomDuplicator-Config.xml.
using System;
using System.Windows;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.Core;

namespace JalvoVik.Examples
{
    public static class HostStart
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            SmartTerminalWindow terminalWindow = new SmartTerminalWindow();
            terminalWindow.Show();

            new Plugin().Execute();
            CoreHelper.Instance.ReportSmartpointReady();

            application.Run(terminalWindow);
        }
    }
}

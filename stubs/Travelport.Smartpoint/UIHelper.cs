// Stand-in for the Smartpoint host SDK: a plain replacement written from the plug-in's calls, not the host's own code.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.Core;

namespace Travelport.Smartpoint.Helpers.UI
{
    public class UIHelper
    {
        public static UIHelper Instance { get; } = new UIHelper();

        public SmartTerminalWindow CurrentSmartTerminalWindow { get; internal set; }
        public UserControl CurrentSmartpointUserControl { get; internal set; }
        public TEControl CurrentTEControl { get; internal set; }

        public void SetMenuItemInToolsMenu(MenuItem item, UserControl smartpointControl)
        {
            ((SmartTerminalWindow)smartpointControl.Parent).ToolsMenu.Items.Add(item);
        }

        public ISmartDialogWindow CreateNewSmartDialogWindow(string title)
        {
            return new SmartDialogWindow { Title = title };
        }

        public Window GetOwnerWindow(SmartTerminalWindow window)
        {
            return window;
        }

        public MessageBoxResult ShowMessageBox(string message)
        {
            return ShowMessageBox(message, MessageBoxButton.OK);
        }

        public MessageBoxResult ShowMessageBox(string message, MessageBoxButton buttons)
        {
            return MessageBox.Show(message, "Smartpoint", buttons);
        }

        public void ShowMessageInTerminal(string message, TEControl terminal)
        {
            terminal.ShowResponse(message);
        }

        /// <summary>
        /// Makes the first "&gt;ENTRY·" of each paragraph a link that sends ENTRY to the host.
        /// </summary>
        public void AutoHighlight(FlowDocument document)
        {
            foreach (Paragraph paragraph in document.Blocks.OfType<Paragraph>().ToList())
            {
                string text = new TextRange(paragraph.ContentStart, paragraph.ContentEnd).Text;
                int start = text.IndexOf('>');
                int end = text.IndexOf('·', start + 1);
                if (start < 0 || end < 0)
                    continue;

                string entry = text.Substring(start + 1, end - start - 1);
                Hyperlink link = new Hyperlink(new Run(entry));
                link.Click += (s, e) => CoreHelper.Instance.TerminalCommunication.SendEntry(entry, CurrentTEControl, true);
                paragraph.Inlines.Clear();
                paragraph.Inlines.Add(new Run(text.Substring(0, start)));
                paragraph.Inlines.Add(link);
                paragraph.Inlines.Add(new Run(text.Substring(end + 1)));
            }
        }
    }
}

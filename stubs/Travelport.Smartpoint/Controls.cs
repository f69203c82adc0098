// Stand-in for the Smartpoint host SDK: a plain replacement written from the plug-in's calls, not the host's own code.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;
using Travelport.TravelData;

namespace Travelport.Smartpoint
{
    public class SmartParagraph : Paragraph
    {
    }
}

namespace Travelport.Smartpoint.Controls
{
    public class SmartMenuItem : MenuItem
    {
    }

    public class SmartCustomToolbarButton : Button
    {
        public SmartCustomToolbarButton()
        {
            Resources["CustomToolbarButton"] = new Style(typeof(SmartCustomToolbarButton));
        }

        public object ButtonContentDefault { get; set; }
        public object ButtonContentSelected { get; set; }
        public object ButtonContentHover { get; set; }
    }

    public interface ISmartDialogWindow
    {
        Visibility FooterVisibility { get; set; }
        SizeToContent SizeToContent { get; set; }
        ResizeMode ResizeMode { get; set; }
        object Content { get; set; }
        WindowStartupLocation WindowStartupLocation { get; set; }
        string Title { get; set; }
        Window Owner { get; set; }
        event RoutedEventHandler Loaded;
        void Show();
        void Close();
    }

    public class SmartDialogWindow : Window, ISmartDialogWindow
    {
        public Visibility FooterVisibility { get; set; }
    }

    /// <summary>
    /// The host's main window: the Tools menu, the custom toolbar and one terminal.
    /// </summary>
    public class SmartTerminalWindow : Window
    {
        public SmartTerminalWindow()
        {
            Title = "Smartpoint (stand-in host)";
            Width = 800;
            Height = 500;
            ToolsMenu = new MenuItem { Header = "_Tools" };
            Menu menu = new Menu();
            menu.Items.Add(ToolsMenu);
            ToolBar toolbar = new ToolBar();
            CustomToolbar = toolbar.Items;
            TEControl terminal = new TEControl(this);

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            DockPanel.SetDock(toolbar, Dock.Top);
            panel.Children.Add(menu);
            panel.Children.Add(toolbar);
            panel.Children.Add(terminal);
            UserControl smartpoint = new UserControl { Content = panel };
            Content = smartpoint;

            UIHelper.Instance.CurrentSmartTerminalWindow = this;
            UIHelper.Instance.CurrentSmartpointUserControl = smartpoint;
            UIHelper.Instance.CurrentTEControl = terminal;
        }

        public MenuItem ToolsMenu { get; }
        public ItemCollection CustomToolbar { get; }
    }

    /// <summary>
    /// A terminal: the screen shows the latest response only, and the box below takes entries.
    /// </summary>
    public class TEControl : UserControl
    {
        public TEControl(SmartTerminalWindow window)
        {
            SmartTerminalWindow = window;
            TerminalRTB = new RichTextBox { IsReadOnly = true, IsDocumentEnabled = true, FontFamily = new FontFamily("Consolas") };
            TextBox entry = new TextBox();
            entry.KeyDown += (s, e) =>
            {
                if (e.Key != Key.Enter)
                    return;
                CoreHelper.Instance.TerminalCommunication.SendEntry(entry.Text, this, true);
                entry.Clear();
            };

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(entry, Dock.Bottom);
            panel.Children.Add(entry);
            panel.Children.Add(TerminalRTB);
            Content = panel;
        }

        public RichTextBox TerminalRTB { get; }
        public SmartTerminalWindow SmartTerminalWindow { get; }
        public TerminalConnection Connection { get; } = new TerminalConnection();

        public void ShowResponse(string text)
        {
            TerminalRTB.Document.Blocks.Clear();
            TerminalRTB.Document.Blocks.Add(new Paragraph(new Run(text)));
        }
    }
}

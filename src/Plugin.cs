/*
 * Hooks a duplicator tool into the Smartpoint host. Execute subscribes to the ready event and
 * creates the shared Handler. Once Smartpoint is ready, the plugin subscribes to the terminal send
 * and response events and adds a Tools menu item and a toolbar button. The #DUPE terminal entry,
 * the menu item and the toolbar button all open the same dialog through ShowDetailsInAgencyDialog,
 * while every terminal response is passed to the handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Travelport.MvvmHelper;
using Travelport.Smartpoint.Common;
using Travelport.Smartpoint.Controls;
using Travelport.Smartpoint.Helpers.Core;
using Travelport.Smartpoint.Helpers.UI;
using JalvoVik.Common;
using JalvoVik.ViewModels;
using JalvoVik.Views;

namespace JalvoVik
{
    [SmartPointPluginAttribute(Developer = "Example Developer", Company = "Contoso Travel", Description = "Duplicate domestic ticketed bookings in Galileo",
    Version = "1.0", Build = "Build version of Smartpoint application")]
    public class Plugin : HostPlugin
    {
        #region Public Implementations
        public override void Execute()
        {
            CoreHelper.Instance.OnSmartpointReady += OnSmartpointReady;
            // handler must exist before OnTerminalPreResponse runs, because that method uses it
            // without a null check.
            handler = new Handler();
        }
        #endregion
        #region Private Fields
        private Handler handler;
        #endregion
        #region Private Implementations

        private void OnSmartpointReady(object sender, CoreHelperEventArgs e)
        {
            CoreHelper.Instance.TerminalCommunication.OnTerminalPreSend += OnTerminalPreSend;
            CoreHelper.Instance.TerminalCommunication.OnTerminalPreResponse += OnTerminalPreResponse;

            CreateAgencySmartMenu();
            CreateCustomToolbar();
        }

        private void OnTerminalPreSend(object sender, TerminalEventArgs e)
        {
            // Input is upper-cased and trimmed, so " #dupe " also matches. Any other text,
            // including #DUPE followed by extra arguments, passes through untouched.
            string terminalInput = e.TerminalEntry.ToUpper().Trim();

            if (terminalInput.Equals("#DUPE"))
            {
                // Handled is set before the dialog opens, marking the entry as dealt with by the
                // plugin.
                e.Handled = true;
                ShowDetailsInAgencyDialog();
            }
        }
        private void OnTerminalPreResponse(object sender, TerminalEventArgs e)
        {
            handler.HandleOutputCommand(e);
        }

        private void CreateCustomToolbar()
        {
            SmartCustomToolbarButton DupToolbar = new SmartCustomToolbarButton();
            DupToolbar.Style = (Style)DupToolbar.FindResource("CustomToolbarButton");
            DupToolbar.Command = new RelayCommand(o => ShowDetailsInAgencyDialog());
            DupToolbar.ButtonContentDefault = "DUP";
            // The selected and hover contents repeat the DUP label, the hover one in bold, so the
            // button reads the same in every state.
            DupToolbar.ButtonContentSelected = DupToolbar.ButtonContentDefault;
            DupToolbar.ButtonContentHover = new TextBlock(new Bold(new Run("DUP")));
            DupToolbar.ToolTip = "Domestic Duplicator";
            DupToolbar.Content = "DUP";
            UIHelper.Instance.CurrentSmartTerminalWindow.CustomToolbar.Add(DupToolbar);
        }

        private void CreateAgencySmartMenu()
        {
            SmartMenuItem DupMenu = new SmartMenuItem();
            DupMenu.Header = "Domestic Duplicator";
            DupMenu.Click += (s, e) => ShowDetailsInAgencyDialog();

            UIHelper.Instance.SetMenuItemInToolsMenu(DupMenu, UIHelper.Instance.CurrentSmartpointUserControl);
        }

        private void ShowDetailsInAgencyDialog()
        {
            // A new view and view model are built on every call, and Init runs before the view
            // model becomes the DataContext.
            RetrievePNRView view = new RetrievePNRView();
            RetrievePNRViewModel viewModel = new RetrievePNRViewModel();
            viewModel.Init();
            view.DataContext = viewModel;
            ISmartDialogWindow dialogWindow = UIHelper.Instance.CreateNewSmartDialogWindow("Domestic Duplicator");
            dialogWindow.FooterVisibility = Visibility.Visible;
            dialogWindow.SizeToContent = SizeToContent.WidthAndHeight;
            dialogWindow.ResizeMode = ResizeMode.NoResize;
            dialogWindow.Content = view;
            dialogWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialogWindow.Title = "Domestic Duplicator";
            // Owner is assigned on Loaded, using the window of the current terminal control.
            dialogWindow.Loaded += (s, e) => dialogWindow.Owner = UIHelper.Instance.GetOwnerWindow(UIHelper.Instance.CurrentTEControl.SmartTerminalWindow);

            // CloseAction is filled only if the view model has not set its own, which lets the
            // view model close this dialog.
            if (viewModel.CloseAction == null)
                viewModel.CloseAction = new Action(() => dialogWindow.Close());

            dialogWindow.Show();
        }
        #endregion
    }
}

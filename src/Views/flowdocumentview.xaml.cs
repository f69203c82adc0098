/*
 * Code-behind for a SmartParagraph-based view whose constructor only loads its markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Travelport.Smartpoint;

namespace JalvoVik.Views
{
    /// <summary>
    /// Interaction logic for FlowDocumentView.xaml
    /// </summary>
    public partial class FlowDocumentView : SmartParagraph
    {
        public FlowDocumentView()
        {
            InitializeComponent();
        }
    }
}

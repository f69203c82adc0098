/*
 * Code-behind for a WPF Span view whose constructor only loads its markup through
 * InitializeComponent.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalvoVik.Views
{
    /// <summary>
    /// Interaction logic for FlowDocumentItemView.xaml
    /// </summary>
    public partial class FlowDocumentItemView : Span
    {
        public FlowDocumentItemView()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace JalvoVik.Views
{
    /// <summary>
    /// Interaction logic for RetrievePNRView.xaml
    /// </summary>
    public partial class RetrievePNRView : UserControl
    {
        public RetrievePNRView()
        {
            InitializeComponent();
        }
    }
}

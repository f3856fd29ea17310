namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
    /// <summary>
    /// Interaction logic for Viewer.xaml.
    /// </summary>
    public partial class Viewer
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup and must run before any named element is used.
        /// </summary>
        public Viewer()
        {
            InitializeComponent();
        }
    }
}

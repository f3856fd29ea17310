namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
    /// <summary>
    /// Interaction logic for NavigationBar.xaml
    /// </summary>
    public partial class NavigationBar
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup and must run before any named element is used.
        /// </summary>
        public NavigationBar()
        {
            InitializeComponent();
        }
    }
}

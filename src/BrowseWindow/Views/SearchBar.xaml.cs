namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
    /// <summary>
    /// Interaction logic for SearchBar.xaml
    /// </summary>
    public partial class SearchBar
    {
        /// <summary>
        /// InitializeComponent loads the XAML markup and must run before any named element is used.
        /// </summary>
        public SearchBar()
        {
            InitializeComponent();
        }
    }
}

/*
 * Backs the search box: a notifying search term and hint text, a command set from outside, and a
 * Search object that starts empty.
 */
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class SearchBarViewModel : ObservableObject
    {
        private string _searchTerm;
        private string _searchHint;

        #region Properties

        public ICommand SearchCommand { get; set; }

        /// <summary>
        /// This term is separate from Search.SearchTerm, and nothing here copies one into the
        /// other.
        /// </summary>
        public string SearchTerm
        {
            get => _searchTerm;

            set
            {
                if (value != _searchTerm)
                {
                    _searchTerm = value;
                    NotifyPropertyChanged(nameof(SearchTerm));
                }
            }
        }


        public string SearchHint
        {
            get => _searchHint;

            set
            {
                if (value != _searchHint)
                {
                    _searchHint = value;
                    NotifyPropertyChanged(nameof(SearchHint));
                }
            }
        }

        /// <summary>
        /// Not notifying, so replacing the Search object is not announced to bindings.
        /// </summary>
        public Search Search { get; set; }

        #endregion

        public SearchBarViewModel()
        {
            Search = new Search();
            SearchHint = "Enter Search Here";
        }
    }
}

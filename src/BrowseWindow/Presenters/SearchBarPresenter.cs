/*
 * Collects the pending search for the search bar: contexts keyed by their Context value and a
 * scope, both filled in from events, plus the term typed into the view model. The search command
 * copies the term in and publishes the whole search object as SearchBarSearchRequest.
 */
using System;
using System.Windows;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class SearchBarPresenter : Presenter
    {
        public SearchBarViewModel VM { get; }

        public SearchBarPresenter(PresenterEvents event_manager) : base(event_manager)
        {
            VM = new SearchBarViewModel
            {
                SearchCommand = new DelegateCommand(SearchCommand)
            };

            PresenterEvents.SearchBarAddContext.Subscribe(SearchBarAddContextHandler);
            PresenterEvents.SearchBarOverwriteContexts.Subscribe(SearchBarOverwriteContextsHandler);
            PresenterEvents.SearchBarSetScope.Subscribe(SearchBarSetScopeHandler);
        }


        public void SearchCommand()
        {
            // The typed term is only copied into the search object when the command runs.
            VM.Search.SearchTerm = VM.SearchTerm;
            PresenterEvents.SearchBarSearchRequest.PublishAsync(VM.Search);
        }

        public void SearchBarAddContextHandler(SearchContext search_context)
        {
            // The indexer replaces any context already stored under the same key, so adding one
            // twice keeps only the newer.
            VM.Search.SearchContexts[search_context.Context] = search_context;
        }

        public void SearchBarOverwriteContextsHandler(SearchContext search_context)
        {
            // Clearing comes first, so a null search context or one with a null Context leaves no
            // contexts at all.
            VM.Search.SearchContexts.Clear();
            if (search_context?.Context != null)
            {
                VM.Search.SearchContexts[search_context.Context] = search_context;
            }
        }

        public void SearchBarSetScopeHandler(BrowseObjectDefinitions new_scope)
        {
            // The scope is stored and the hint text is rebuilt from the scope's collective
            // description.
            VM.Search.Scope = new_scope;
            // Update the search hint to disambiguate search options availability.
            var description = new_scope.GetCollectiveDescription();
            VM.SearchHint = $"Search for a {description}";
        }
    }
}

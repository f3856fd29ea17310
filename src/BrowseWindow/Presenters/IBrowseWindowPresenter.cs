namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    /// <summary>
    /// Navigation surface a mediator receives through AttachParent. It exposes only refresh, back
    /// and forward.
    /// </summary>
    public interface IBrowseWindowPresenter
    {
        /// <summary>
        ///     Refreshes the current window based on the current search
        /// </summary>
        void NavigateRefresh();

        /// <summary>
        ///     Navigates forward to the next search state, if available
        /// </summary>
        void NavigateForward();
        /// <summary>
        ///     Navigates to the previous search state, if available
        /// </summary>
        void NavigateBack();
    }
}

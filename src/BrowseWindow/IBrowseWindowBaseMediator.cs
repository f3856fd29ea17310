using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
    /// <summary>
    /// Core contract a connector implements to feed the browse window. The search and multi-root
    /// interfaces below are optional extra interfaces. Each of the three declares its own
    /// LogException(Exception) with the same signature, so one public LogException method on a
    /// class implementing several of them satisfies all of them. An explicit interface
    /// implementation is needed only to report differently per interface. Parent is typed as
    /// IBrowseWindowPresenter, so through it a mediator can ask for refresh, back and forward
    /// navigation and nothing else. The two context-menu methods split by target: containers and
    /// the background use GetViewerContextMenu, and plain items use GetViewerItemContextMenu.
    /// DeleteObjectAsync and RenameObjectAsync report their outcome as a bool.
    /// </summary>
    public interface IBrowseWindowBaseMediator
    {
        #region Properties

        /// <summary>
        ///     Contains a reference of the browse window's presenter / parent
        /// </summary>
        IBrowseWindowPresenter Parent { get; }
        
        /// <summary>
        ///     Window title offered by browse mediator
        /// </summary>
        string WindowTitle { get; }
        #endregion

        #region Mediator Functions
        /// <summary>
        ///     Attaches browse mediator to the browse window presenter to access core functionalities
        /// </summary>
        /// <param name="parent"></param>
        void AttachParent(IBrowseWindowPresenter parent);

        /// <summary>
        ///     Goes to "root" folder in connector
        /// </summary>
        /// <param name="root_folder_id"></param>
        /// <returns></returns>
        Task<List<IViewerItem>> GotoRootFolderAsync(string root_folder_id);
        /// <summary>
        ///     Retrieval of browse items when users select a folder in the browse window
        /// </summary>
        /// <param name="browse_item"></param>
        /// <returns></returns>
        Task<List<IViewerItem>> GetDataAsync(IViewerItem browse_item);
        #endregion

        /// <summary>
        ///     Reports an exception to the user
        /// </summary>
        /// <param name="ex"></param>
        void LogException(Exception ex);
        
        /// <summary>
        ///     Retrieve context menu that appears when right-clicking on a container or the background (this.FolderContents[ContainerTypes.Folder])
        /// </summary>
        /// <param name="browse_item"></param>
        /// <returns></returns>
        List<ViewerContextMenuViewModel> GetViewerContextMenu(IViewerItem browse_item);
        
        /// <summary>
        ///     Retrieve context menu that appears when right-clicking on an item (this.FolderContents[ContainerTypes.None])
        /// </summary>
        /// <param name="browse_item"></param>
        /// <returns></returns>
        List<ViewerContextMenuViewModel> GetViewerItemContextMenu(IViewerItem browse_item);

        /// <summary>
        ///     Updates the permission of whether UI has "back" button permissions
        /// </summary>
        /// <param name="permitted"></param>
        void UpdateBackPermitted(bool permitted);

        /// <summary>
        ///     Updates the permission of whether UI has "forward" button permissions
        /// </summary>
        /// <param name="permitted"></param>
        void UpdateForwardPermitted(bool permitted);

        /// <summary>
        ///     Deletes the item 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        Task<bool> DeleteObjectAsync(IViewerItem item);
        
        /// <summary>
        ///     Renames the item 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        Task<bool> RenameObjectAsync(IViewerItem item);
    }
    
    /// <summary>
    /// This mediator should be implemented by the connector when having a search option in the result browse screen
    /// </summary>
    public interface IBrowseWindowSearchMediator
    {
        /// <summary>
        ///     Performs search
        /// </summary>
        /// <param name="browse_item"></param>
        /// <returns></returns>
        Task<List<IViewerItem>> SearchAsync(IViewerItem browse_item);
        /// <summary>
        ///     Gets the browse item definitions 
        /// </summary>
        /// <param name="browse_item"></param>
        /// <returns></returns>
        Task<BrowseObjectDefinitions> GetSearchScopeAsync(SearchContext browse_item);

        /// <summary>
        ///     Reports an exception to the user
        /// </summary>
        /// <param name="ex"></param>
        void LogException(Exception ex);
    }
    
    /// <summary>
    ///  This mediator should be implemented by the connector when having multiple roots  (top level things that can be drilled down
    /// </summary>
    public interface IBrowseWindowMultiRootMediator
    {
        /// <summary>
        ///     Returns top level folders (roots) to enter at startup
        /// </summary>
        /// <returns></returns>
        Task<List<IViewerItem>> GetRootsAsync();

        /// <summary>
        ///     Reports an exception to the user
        /// </summary>
        /// <param name="ex"></param>
        void LogException(Exception ex);
    }
}

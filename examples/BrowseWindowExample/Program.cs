using System;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters;

namespace BrowseWindowExample
{
    // Opens the browse window for the project's sample connector and prints what was picked.
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var presenter = new BrowseWindowPresenter(new DesignBrowseWindowMediator(new DesignBrowseTypes(DesignBrowseTypes.FOLDER, DesignBrowseTypes.DOCUMENT)));

            if (presenter.View.ShowDialog() == true)
                Console.WriteLine($"Selected: {presenter.SelectedItem.Name}");
            else
                Console.WriteLine("Cancelled");
        }
    }
}

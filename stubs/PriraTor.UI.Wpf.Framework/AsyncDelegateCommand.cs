// Stand-in for the maker's framework PriraTor.UI.Wpf.Framework, which no registry serves.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace PriraTor.UI.Wpf.Framework
{
    public class AsyncDelegateCommand : ICommand
    {
        private readonly Func<Task> _execute;

        public AsyncDelegateCommand(Func<Task> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public async void Execute(object parameter)
        {
            await _execute();
        }
    }
}

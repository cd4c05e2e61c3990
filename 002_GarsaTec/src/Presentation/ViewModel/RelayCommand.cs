/*
 * ICommand that forwards Execute to a required action and CanExecute to an optional predicate.
 * Both are handed the command parameter.
 */
using System;
using System.Windows.Input;

namespace GarsaTec.Presentation.ViewModel
{
    public class RelayCommand : ICommand
    {
        // ======================================================================

        private Action<object> ExecuteAction { get; set; }
        private Predicate<object> CanExecuteFunction { get; set; }

        // ======================================================================

        public RelayCommand(Action<object> executeAction, Predicate<object> canExecuteFunction = null)
        {
            ExecuteAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            CanExecuteFunction = canExecuteFunction;
        }

        // ======================================================================

        public event EventHandler CanExecuteChanged
        {
            // WPF's CommandManager raises RequerySuggested on input changes, which makes bound
            // controls ask CanExecute again.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        // ======================================================================

        public bool CanExecute(object parameter)
        {
            // Without a predicate, the command can always run.
            return CanExecuteFunction == null || CanExecuteFunction.Invoke(parameter);
        }

        // ======================================================================

        public void Execute(object parameter)
        {
            ExecuteAction.Invoke(parameter);
        }
    }
}

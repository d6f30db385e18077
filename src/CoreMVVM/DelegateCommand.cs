using System;
using System.Windows.Input;

namespace CoreMVVM.Commands
{
    /// <summary>
    /// A command that runs an action. WPF asks canExecute again whenever the CommandManager
    /// suggests it, so a button follows what the user types. A null canExecute always allows.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute();
        }

        public void Execute(object parameter)
        {
            m_execute();
        }
    }
}

/*
 * Wraps an action as an ICommand that can always execute, ignores its parameter and never raises
 * CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace PaperNotes.WPF
{
    /// <summary>
    /// 因为自带的Command需要使用WPF的Command方法，而现在不需要Merge，只需单个方法
    /// </summary>
    public class RelayCommand : ICommand
    {
        private Action mAction;

        public event EventHandler CanExecuteChanged;

        public RelayCommand(Action action)
        {
            mAction = action;
        }

        public bool CanExecute(object parameter)
        {
            // Always true, so this command never disables the controls bound to it.
            return true;
        }

        public void Execute(object parameter)
        {
            mAction();
        }
    }
}

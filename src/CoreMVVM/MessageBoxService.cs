/*
 * Wraps WPF's MessageBox behind IMessageBoxService: Show displays a message with its caption, and
 * AskYesNo offers Yes and No buttons and returns true only when the result is Yes.
 */
using System.Windows;

namespace CoreMVVM.Services
{
    public interface IMessageBoxService
    {
        void Show(string message, string caption);

        /// <summary>
        /// True when the user answers yes.
        /// </summary>
        bool AskYesNo(string question, string caption);
    }

    public class MessageBoxService : IMessageBoxService
    {
        public void Show(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        public bool AskYesNo(string question, string caption)
        {
            return MessageBox.Show(question, caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }
    }
}

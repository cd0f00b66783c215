using FenvoVex.UserMessages;
using System;

namespace FenvoVex.Asam.Asap2 {
    /// <summary>
    /// Base-class providing user messages.
    /// </summary>
    public class Asap2Process {
        /// <summary>
        /// Notification of a user message.
        /// </summary>
        public event UserMessageDelegate OnUserMessage;

        /// <summary>
        /// Format a detail message and initiate its notification.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void AddDetailMessage(string message) {
            AddUserMessage(UserMessageCategory.Detail, message);
        }

        /// <summary>
        /// Format an error message and initiate its notification.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void AddErrorMessage(string message) {
            AddUserMessage(UserMessageCategory.Error, message);
        }

        /// <summary>
        /// Format an information message and initiate its notification.
        /// </summary>
        /// <param name="message">The information message.</param>
        protected void AddInformationMessage(string message) {
            AddUserMessage(UserMessageCategory.Information, message);
        }

        /// <summary>
        /// Format and notify a warning messages.
        /// </summary>
        /// <param name="message">The warning message.</param>
        protected void AddWarningMessage(string message) {
            AddUserMessage(UserMessageCategory.Warning, message);
        }

        /// <summary>
        /// Notify a user message.
        /// </summary>
        /// <param name="category">The message category.</param>
        /// <param name="message">The message text.</param>
        protected void AddUserMessage(UserMessageCategory category, string message) {
            // An empty message is rejected as well as null, so every caller must pass text; the
            // exception is raised even with no subscriber.
            if (string.IsNullOrEmpty(message)) {
                throw new ArgumentNullException(nameof(message));
            } // if

            // Copying the event to a local avoids a race where the last subscriber leaves between
            // the null test and the call.
            UserMessageDelegate onMessage = OnUserMessage;
            if (onMessage != null) {
                onMessage(this, new UserMessageEventArgs(category, message));
            } // if
        }
    }
}

using FenvoVex.UserMessages;
using System;

namespace FenvoVex.Asam.Asap2 {

    /// <summary>
    /// Event arguments when a user message notification arrives.
    /// </summary>
    public class UserMessageEventArgs : EventArgs {
        /// <summary>
        /// Construct a new <see cref="UserMessageEventArgs"/> instance.
        /// </summary>
        /// <param name="category">The message category.</param>
        /// <param name="message">The message text.</param>
        public UserMessageEventArgs(UserMessageCategory category, string message) {
            // The message is stored as given; no null check is made here.
            Category = category;
            Message = message;
        }

        /// <summary>
        /// Gets and sets the message category.
        /// </summary>
        public UserMessageCategory Category { get; set; }

        /// <summary>
        /// Gets and sets the message text.
        /// </summary>
        public string Message { get; set; }
    }

}

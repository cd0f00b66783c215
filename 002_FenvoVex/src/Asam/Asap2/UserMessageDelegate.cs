/*
 * Handler signature for user messages, receiving the sender and a UserMessageEventArgs.
 */
namespace FenvoVex.Asam.Asap2
{
    public delegate void UserMessageDelegate(object sender, UserMessageEventArgs e);
}

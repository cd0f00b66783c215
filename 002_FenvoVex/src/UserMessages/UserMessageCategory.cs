/*
 * Category of a user-facing message, from Information to Detail; Information is the default value.
 */
namespace FenvoVex.UserMessages
{
	public enum UserMessageCategory
	{
		Information,
		Warning,
		Error,
		Detail
	}
}

/*
 * Logging sink that writes plain lines or exceptions with a message to a chosen output channel.
 */
namespace FenvoVex.Logging
{
	using System;

	public enum OutputChannel
	{
		Information,
		Warning,
		Error,
		Critical,
		Debug,
		Console,
		File,
		Exception,
		All,
		/// <summary>
		/// Diagnostic and Diagnostics share Information's value, so they compare equal to
		/// Information.
		/// </summary>
		Diagnostic = Information,
		Diagnostics = Information,
	}

	public interface IOutputLogger
	{
		void WriteLine(OutputChannel channel, string line);

		void WriteException(OutputChannel channel, string message, Exception e);
	}
}

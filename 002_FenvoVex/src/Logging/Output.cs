/*
 * Static fan-out point for logging: each write goes to every logger in ActiveLogs, unless output
 * has been disabled. The static constructor enables output and registers a DebugLogger, so
 * messages reach the debugger with no setup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace FenvoVex.Logging
{
	public static class Output
	{
		public static List<IOutputLogger> ActiveLogs { get; set; }

		static Output()
		{
			ActiveLogs = new List<IOutputLogger>();
			Enabled = true;
			ActiveLogs.Add(new DebugLogger());
	    }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool enabled;
		public static bool Enabled { set { enabled = value; } }

		public static void WriteLine(OutputChannel channel, string line)
		{
			if (!enabled) return;
			foreach (var log in ActiveLogs) log.WriteLine(channel, line);
		}

		public static void WriteLine(string line)
		{
			if (!enabled) return;
			foreach (var log in ActiveLogs) log.WriteLine(OutputChannel.Information, line);
	    }

		public static void WriteException(Exception e, OutputChannel channel = OutputChannel.Warning, string message = "")
		{
			if (!enabled) return;
			// With DebugLogger, the default empty message makes the logged text start with a line
			// break, followed by the exception.
			foreach (var log in ActiveLogs) log.WriteException(channel, message, e);
		}
	}
}

/*
 * Separates callers from debug output. WriteLine puts a channel and message pair on a concurrent
 * queue and asks the update loop to run, and the loop's callback drains the queue, writing each
 * entry to the debugger output with a padded channel label. The constructor starts the loop, so an
 * instance begins running as soon as it is created.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading.Tasks;
using FenvoVex.Threading;

namespace FenvoVex.Logging
{
	public class DebugLogger : IOutputLogger
	{
		public UpdateLoop WriteLoop { get; }

		public ConcurrentQueue<Tuple<OutputChannel, string>> Messages { get; } = new ConcurrentQueue<Tuple<OutputChannel, string>>();

		public DebugLogger()
		{
			this.WriteLoop = new UpdateLoop(this.ExecuteQueuedWrites, 5000);
			this.WriteLoop.Start();
		}

		public Task ExecuteQueuedWrites()
		{
			while (true)
			{
				Tuple<OutputChannel, string> line;
				// The drain stops when TryDequeue fails. An entry added during a run is written in
				// that run or in the next requested run.
				if (!this.Messages.TryDequeue(out line)) break;
				// An entry whose channel is none of these four is dequeued but not written.
				switch (line.Item1)
				{
					case OutputChannel.Information:
						// {0,-12} left-aligns the label in 12 characters so messages line up, as
						// in "Warning     : text".
						Debug.WriteLine(String.Format("{0,-12}: {1}", "Information", line.Item2));
						break;

					case OutputChannel.Warning:
						Debug.WriteLine(String.Format("{0,-12}: {1}", "Warning", line.Item2));
						break;

					case OutputChannel.Error:
						Debug.WriteLine(String.Format("{0,-12}: {1}", "Error", line.Item2));
						break;

					case OutputChannel.Critical:
						Debug.WriteLine(String.Format("{0,-12}: {1}", "Critical", line.Item2));
						break;
				}
			}

			// The work is synchronous, so an already completed task satisfies the loop's
			// Task-returning callback.
			return Task.FromResult(true);
	    }

		public void WriteLine(OutputChannel channel, string line)
		{
			this.Messages.Enqueue(new Tuple<OutputChannel, string>(channel, line));
			this.WriteLoop.RequestUpdate();
		}

		public void WriteException(OutputChannel channel, string message, Exception e)
		{
			// Concatenation uses the exception's ToString, which places its text after the message
			// on a new line.
			this.WriteLine(channel, message + Environment.NewLine + e);
		}
	}
}

/*
 * Runs an update callback on a background loop that the constructor starts. While running, the
 * loop calls the callback whenever RequestUpdate signals, and otherwise after minimumFrequency
 * milliseconds of waiting (5000 by default). A semaphore capped at 1 merges repeated requests into
 * one pending call. Exceptions from the callback are logged as warnings without ending the loop.
 * Dispose sets a flag that the loop checks after each wait, and the loop then disposes the
 * semaphore itself.
 */
using System;
using System.Threading;
using FenvoVex.Logging;

namespace FenvoVex.Threading
{
    public class UpdateLoop : IDisposable
    {
        private UpdateFunction updateFunction;
        private int minimumFrequency;
        private bool isDisposed = false;

        SemaphoreSlim updateSignal = new SemaphoreSlim(0, 1);

        public UpdateLoop(UpdateFunction updateFunction, int minimumFrequency = 5000)
        {
            if (updateFunction == null)
                throw new ArgumentNullException(nameof(updateFunction));

            this.minimumFrequency = minimumFrequency;
            this.updateFunction = updateFunction;

            RuntimeTask_UpdateLoop();
        }

        public void Start()
        {
            if (this.IsRunning)
                return;

            this.IsRunning = true;
            // Signals at once so the first update does not wait for the timeout.
            RequestUpdate();
        }

        public void Stop()
        {
            if (!this.IsRunning)
                return;

            this.IsRunning = false;
        }

        public bool IsRunning { get; private set; }

        public void Dispose()
        {
            isDisposed = true;
            // RequestUpdate does nothing while stopped, so a stopped loop sees the flag only after
            // its current wait times out.
            RequestUpdate();
        }

        public void RequestUpdate()
        {
            // Skips the release when a signal is already pending, which keeps the count within the
            // semaphore's maximum of 1.
            if (this.updateSignal.CurrentCount != 0 || !this.IsRunning)
                return;

            try
            {
                this.updateSignal.Release();
            }
            catch (SemaphoreFullException)
            {
                // Realistically, this shouldn't happen, but it doesn't hurt to be safe.
            }
            catch (ObjectDisposedException)
            {
                // The loop has exited after Dispose and disposed the semaphore.
            }
        }

        private async void RuntimeTask_UpdateLoop()
        {
            while (!this.isDisposed)
            {
                try
                {
                    // The wait ends either on a signal or on the timeout. In both cases the
                    // callback runs only if the loop is still running and not disposed.
                    await this.updateSignal.WaitAsync(this.minimumFrequency);
                    if (!this.isDisposed && this.IsRunning)
                        await this.updateFunction();
                }
                catch (Exception e)
                {
                    Output.WriteException(e, OutputChannel.Warning, "Update Loop threw unhandled exception.");
                }
            }

            this.updateSignal.Dispose();
        }
    }
}

using System;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;

namespace iAirPortable
{
    /// <summary>
    /// The controller's query interface: a request writes the one-byte id, and the reply is the
    /// notified value whose byte 0 echoes that id. Requests run one at a time.
    /// </summary>
    public class QueryInterface
    {
        private readonly SemaphoreSlim requestMutex = new SemaphoreSlim(1, 1);

        public IBleCharacteristic QueryCharacteristic { get; set; }

        /// <summary>
        /// Returns the whole reply, id included; throws TimeoutException when no reply echoing the
        /// id arrives within the timeout.
        /// </summary>
        public async Task<byte[]> RequestValue(byte id, int timeoutMs)
        {
            var characteristic = QueryCharacteristic;
            await requestMutex.WaitAsync();
            var reply = new TaskCompletionSource<byte[]>();
            Action<IBleCharacteristic, byte[]> onValue = (c, value) =>
            {
                if (value != null && value.Length > 0 && value[0] == id)
                {
                    reply.TrySetResult(value);
                }
            };

            try
            {
                characteristic.ValueChanged += onValue;
                await characteristic.Write(new[] { id });

                if (await Task.WhenAny(reply.Task, Task.Delay(timeoutMs)) != reply.Task)
                {
                    throw new TimeoutException($"No reply to query 0x{id:X2} within {timeoutMs} ms.");
                }

                return reply.Task.Result;
            }
            finally
            {
                requestMutex.Release();
                characteristic.ValueChanged -= onValue;
            }
        }
    }
}

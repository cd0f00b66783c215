using System;
using System.Diagnostics;
using System.Threading.Tasks;
using FenvoVex.Threading;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class UpdateLoopTests
    {
        private static async Task WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
                await Task.Delay(10);
        }

        [Fact]
        public async Task Update_loop_runs_on_request_only_while_started()
        {
            int runs = 0;
            var loop = new UpdateLoop(() => { runs++; return Task.CompletedTask; }, 60000);

            loop.RequestUpdate();
            await Task.Delay(200);
            Assert.Equal(0, runs);
            loop.Start();
            await WaitFor(() => runs == 1);
            loop.RequestUpdate();
            await WaitFor(() => runs == 2);
            Assert.Equal(2, runs);
            loop.Stop();
            loop.RequestUpdate();
            await Task.Delay(200);
            Assert.Equal(2, runs);
            loop.Dispose();
        }
    }
}

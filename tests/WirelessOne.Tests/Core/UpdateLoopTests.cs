/*
 * Checks that UpdateLoop runs its callback only between Start and Stop, counting the runs in a
 * local.
 */
using System.Threading.Tasks;
using FenvoVex.Threading;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class UpdateLoopTests
    {
        [Fact]
        public async Task Update_loop_runs_on_request_only_while_started()
        {
            int runs = 0;
            var loop = new UpdateLoop(() => { runs++; return Task.CompletedTask; }, 60000);

            // A request made before Start does not run; after Start the count reaches 1 with no
            // new request.
            loop.RequestUpdate();
            await Task.Delay(200);
            Assert.Equal(0, runs);
            loop.Start();
            TestPlatform.Until(() => runs == 1);
            loop.RequestUpdate();
            TestPlatform.Until(() => runs == 2);
            Assert.Equal(2, runs);
            loop.Stop();
            // After Stop a request no longer runs the callback.
            loop.RequestUpdate();
            await Task.Delay(200);
            Assert.Equal(2, runs);
            loop.Dispose();
        }
    }
}

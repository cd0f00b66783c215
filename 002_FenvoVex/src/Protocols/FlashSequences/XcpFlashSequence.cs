/*
 * Programs a controller's images over an XCP client and reports status text and an overall
 * percentage. Run first calls Prepare, which connects if needed, optionally compares firmware
 * versions, optionally downloads an interlock and then starts programming. It then calls Program
 * for each image in order, and finally Complete, which resets the target. For every segment,
 * Program erases, writes, closes and checksums, nesting its progress into the image's share. On
 * failure Run reports, disconnects if still connected and rethrows, but a version refusal is only
 * reported.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program;
using FenvoVex.Common;
using FenvoVex.Data;
using FenvoVex.Packages;
using FenvoVex.Threading;
using Math = System.Math;

namespace FenvoVex.Protocols.FlashSequences
{
    /// <summary>
    /// Prepare throws this when version checking is on and the package version is not newer than
    /// the device's. Run reports it and returns normally.
    /// </summary>
    public class VersionUpdateException : Exception
    {
        public VersionUpdateException(string message) : base(message) { }
    }

    public class XcpFlashSequence : IObservableOperation<bool>
    {
        public event EventHandler<string> Output;
        public event EventHandler<int> ProgressChanged;

        private CancellationToken cancelToken;
        private IVersionComparer vComparer;
        private bool checkVersion;

        private readonly XcpProtocolClient client;
        private readonly IMemory interlock;
        private readonly Controller controller;
        private decimal realProgress;

        public XcpFlashSequence(XcpProtocolClient client, Controller controller, CancellationToken token, IMemory interlock = null, IVersionComparer vComparer = null, bool checkVersion = false)
        {
            // An empty image list is rejected up front, so Run always programs at least one image.
            if (controller.Images.Count < 1)
            {
                throw new ArgumentException("Image count cannot be <=0", controller.Images.Count.ToString());
            }

            this.client = client;
            this.controller = controller;
            this.interlock = interlock;
            this.vComparer = vComparer;
            this.checkVersion = checkVersion;
            this.cancelToken = token;
        }

        [SuppressMessage("ReSharper", "ExceptionNotDocumented")]
        public async Task Run()
        {
            Exception exceptionThrown = null;

            try
            {
                await Prepare();
                for (int i = 0; i < this.controller.Images.Count; i++)
                {
                    var image = this.controller.Images[i];
                    int imgIdx = i;
                    // Each image owns an equal share of 0..100. With 2 images, an image progress
                    // of 37.5 in the second one gives (37.5 + 100) / 2 = 68.75.
                    await Program(image, j => this.RealProgress = (j + imgIdx * 100.0m) / this.controller.Images.Count);
                }
                await Complete();
            }
            catch (TimeoutException e)
            {
                this.Output?.Invoke(this, "Flash unsuccessful. Target timed out." + e.Message);
                exceptionThrown = e;
            }
            catch (OperationCanceledException e)
            {
                this.Output?.Invoke(this, "Flash sequence canceled.");
                exceptionThrown = e;
            }
            catch (InvalidOperationException e)
            {
                this.Output?.Invoke(this, e.Message);
                exceptionThrown = e;
            }
            catch (VersionUpdateException e)
            {
                // This exception is not stored, so no disconnect happens and Run completes without
                // throwing.
                this.Output?.Invoke(this, e.Message + ". Version update not required, flash sequence canceled.");
            }
            catch (Exception e)
            {
                this.Output?.Invoke(this, "Flash sequence unsuccessful. Error unknown.");
                exceptionThrown = e;
            }

            // The sequence disconnects only when the client still reports Connected, and then
            // rethrows the caught exception to the caller.
            if (exceptionThrown != null)
            {
                this.Output?.Invoke(this, "Disconnecting... ");
                if (client.State == ProtocolState.Connected)
                    await client.Disconnect(true);
                this.Output?.Invoke(this, "Disconnected");
                throw exceptionThrown;
            }
        }

        private async Task Prepare()
        {
            if (this.client.State != ProtocolState.Connected)
            {
                this.OnOutput("Connecting to target...");
                await this.client.Connect().ConfigureAwait(false);
                this.OnOutput("Successfully connected.");
            }

            if (this.vComparer != null)
            {
                this.OnOutput("Checking firmware version...");
                byte[] embeddedVersionBytes = new byte[32];
                // Reads 32 bytes from the version address. The whole buffer is decoded, so any
                // trailing zero bytes remain as '\0' characters in the reported string.
                await this.client.Upload(0, this.controller.VersionAddress, embeddedVersionBytes, 0, embeddedVersionBytes.Length);
                string decodedFirmwareVersion = Encoding.UTF8.GetString(embeddedVersionBytes, 0,
                    embeddedVersionBytes.Length);

                this.OnOutput("Embedded firmware version: " + decodedFirmwareVersion);
                this.OnOutput("Flash firmware version: " + this.controller.Version);

                // The comparer is asked whether the package version is newer. When checkVersion is
                // false, the versions are only reported and flashing continues.
                if (this.vComparer.IsGreaterThan(this.controller.Version, decodedFirmwareVersion) == false &&
                    this.checkVersion)
                    throw new VersionUpdateException($"Device Version: {decodedFirmwareVersion}. Flashing version: {this.controller.Version}.");
            }

            if (this.interlock != null)
            {
                this.OnOutput("Downloading interlock...");
                // The interlock's range is prepared and then downloaded under the sequence's
                // cancellation token, before programming starts.
                await this.client.ProgramPrepare(0, this.interlock.Length, this.interlock.Address);
                byte[] interlockBytes = this.interlock.Range(this.interlock.Address, this.interlock.Length).ToArray();
                await this.client.Download(0, this.interlock.Address, interlockBytes, 0, this.interlock.Length, this.cancelToken).ConfigureAwait(false);
                this.OnOutput("Interlock downloaded.");
            }

            this.OnOutput("Starting programming sequence.");
            await this.client.ProgramStart().ConfigureAwait(false);
        }

        private async Task Program(Image image, Action<decimal> onProgressChanged)
        {
            for (int i = 0; i < image.Segments.Count; i++)
            {
                var segment = image.Segments[i];

                
                // Rounds the start down to a block boundary: 0x1234 with granularity 0x1000 gives
                // 0x1000. Rounds the size from there up to the segment's end: 0x1E00 gives 0x3000.
                var eraseStart = segment.Address / (uint)image.EraseGranularity * (uint)image.EraseGranularity;
                var eraseSize = (((int)(segment.Address - eraseStart) + segment.Length + image.EraseGranularity - 1) / image.EraseGranularity) * image.EraseGranularity;
                this.OnOutput("Erasing address range 0x" + eraseStart.ToString("X") + " - 0x" + (eraseStart + eraseSize).ToString("X"));
                await this.client.ProgramClear(0, eraseStart, eraseSize).ConfigureAwait(false);
                this.OnOutput("Image successfully erased.");

                this.OnOutput("Programming address 0x" + segment.Address.ToString("X") + " - 0x" + (segment.Address + segment.Length).ToString("X"));
                int currentSegment = i; //local copy so that lambda doesn't capture loop reference.
                await this.client.Program(0, segment.Address, segment.Data, 0, segment.Data.Length, j =>
                {
                    // Segments split the image's 0..100 equally. With 4 segments and j = 50 in the
                    // second, the image reaches (50 + 100) / 4 = 37.5.
                    onProgressChanged?.Invoke(((decimal)j + currentSegment * 100.0m) / image.Segments.Count);
                }, this.cancelToken).ConfigureAwait(false);

                // After the data, a program command carrying zero bytes is sent and its response
                // awaited. In XCP, a zero-size program marks the end of the segment before the
                // checksum is requested.
                var flushCommand = new ProgramCommand(this.client, 0, new byte[0], 0, 0);
                await flushCommand.Send();
                await flushCommand.Receive();

                // The target checksums segment.Length bytes, which is the untransformed size. The
                // result must equal the checksum computed locally over the same raw bytes.
                var checksum = await this.client.BuildChecksum(0, segment.Address, segment.Length).ConfigureAwait(false);
                // check that calculate image checksum from client is equal to checksum of segment.
                if (checksum != segment.Checksum)
                {
                    this.OnOutput("Programming failed. Checksum Invalid.");
                    // A plain Exception reaches Run's last catch, so it is reported as an unknown
                    // error, followed by a disconnect and a rethrow.
                    throw new Exception($"Invalid checksum error. Local: {segment.Checksum}. Received: {checksum}.");
                }

                this.OnOutput("Segment successfully programmed.");
            }
        }

        private async Task Complete()
        {
            this.OnOutput("Programming completed successfully. Resetting.");
            await this.client.ProgramReset().ConfigureAwait(false);
        }

        private decimal RealProgress
        {
            get => this.realProgress;
            set
            {
                this.realProgress = value;
                // Each update raises ProgressChanged with the clamped whole-number value rather
                // than the raw decimal.
                this.ProgressChanged?.Invoke(this, this.Progress);
            }
        }

        public int Progress
        {
            get
            {
                // Rounds to the nearest whole value, with ties going to even under Math.Round's
                // default, then clamps to 0..100, so 68.75 gives 69.
                return (int)Math.Max(Math.Min(Math.Round(this.RealProgress), 100m), 0m);
            }
        }

        private void OnOutput(string message)
        {
            // Every status message of the steps is a cancellation point and throws
            // OperationCanceledException once the token is canceled; Run's closing messages are
            // raised directly, so a cancel still reaches the disconnect.
            this.cancelToken.ThrowIfCancellationRequested();
            this.Output?.Invoke(this, message);
        }
    }
}

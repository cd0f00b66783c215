/*
 * Base for XCP commands. The constructor fills a transport packet with the command code and
 * length. SendReceive runs the exchange under the client's SendSemaphore. Receive waits for a
 * reply and turns it into a Response through the overridable SetResponse, and subclasses supply
 * TimeOut and, where needed, a typed SetResponse. A reply starting with 0xFF is positive; any
 * other first byte ends the session with ErrorResponseException.
 */
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard;
using FenvoVex.Logging;
using FenvoVex.Asam.Xcp.TransportLayer;
using System;
using System.Threading.Tasks;
using System.Diagnostics;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Calibration;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
    public abstract class Command : Message
    {
        /// <summary>
        /// Byte 0 always holds the command code and the length fixes the packet size, so
        /// ConnectCommand (0xFF, 2) gets a two-byte packet whose byte 1 it fills itself.
        /// </summary>
        protected Command(XcpProtocolClient protocol, Byte commandCode, Int32 length)
            :base(protocol, protocol.Transport.CreatePacket())
        {
            Packet.Length = length;
            ((IData)Packet)[0] = commandCode;
        }

        public Response Response { get; set; }

        /// <summary>
        /// With the default of 2, SendReceive makes up to three attempts before giving up.
        /// </summary>
        public virtual Int32 Retries { get { return 2; } }

        public virtual async Task SendReceive()
        {
            try
            {
                await Protocol.SendSemaphore.WaitAsync();
                // Each attempt flushes the transport's packet queue before sending. After the last
                // failed attempt the client is terminated and TimeoutException thrown, and the
                // finally block releases the semaphore in every case.
                for (int retry = 0; retry <= Retries; retry++)
                {
                    Protocol.Transport.FlushPacketQueue();
                    await Send();
                    var retVal = await Receive();
                    if (retVal)
                        return;
                    // The bytes are read through the packet itself, whatever the transport's type.
                    var data = new Byte[Packet.Length];
                    Packet.Read(0, data, 0, data.Length);
                    Output.WriteLine(String.Format("Retrying command {0}", BitConverter.ToString(data)));
                }
                Protocol.Terminate();
                throw new TimeoutException();
            }
            catch (InvalidOperationException)
            {
                //Its at this stage that the BluetoothAdapter class should close.
                Protocol.Terminate();
                throw;
            }
            finally
            {
                Protocol.SendSemaphore.Release();
            }
        }

        public virtual Task Send()
        {
            // Clearing Response first means a failed attempt leaves no reply from an earlier one
            // behind.
            Response = null;
            return Protocol.Transport.SendCommand(Packet);
        }

        public virtual async Task<bool> Receive()
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Each wait gets only the time still left, so a null packet or an unusable reply does
            // not restart the budget: with TimeOut 100 and 30 ms gone, the next wait is at most 70
            // ms.
            while (stopwatch.ElapsedMilliseconds < TimeOut)
            {
                var responsePacket = await Protocol.Transport.ReceiveResponse(Packet, TimeOut - (int)stopwatch.ElapsedMilliseconds);
                if (responsePacket != null)
                {
                    if (responsePacket[0] == 0xff)
                    {
                        try
                        {
                            SetResponse(responsePacket);
                        }
                        catch (ArgumentOutOfRangeException e)
                        {
                            Output.WriteException(e, OutputChannel.Error, "");
                            // A reply the subclass's SetResponse rejects as too short is logged
                            // and skipped, and waiting goes on within the same budget.
                            continue;
                        }
                       return true;
                    }
                    else
                    {
                        Response = new ErrorResponse(Protocol, responsePacket);
                        Protocol.Terminate();
                        // The second byte carries the error code; a one-byte reply reports 0xFF.
                        Byte errorCode = responsePacket.Length >= 2 ? responsePacket[1] : (Byte)0xff;
                        throw new ErrorResponseException(errorCode);
                    }
                }
            }
            return false;
        }
        protected virtual void SetResponse(IPacket packet)
        {
            Response = new Response(Protocol, packet);
        }
        public abstract Int32 TimeOut { get; }
    }
}

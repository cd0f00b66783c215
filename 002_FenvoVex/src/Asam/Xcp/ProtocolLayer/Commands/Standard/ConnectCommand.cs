/*
 * Opens the session with CONNECT: code 0xFF, the mode in byte 1, a ConnectResponse reply and
 * timeout T1, plus its own SendReceive. On success that SendReceive marks the client Connected and
 * hands it the reply. The reply sets the byte order and maximum packet sizes that later commands
 * rely on.
 */
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using System;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Logging;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class ConnectCommand : Command
    {
        public ConnectCommand(XcpProtocolClient protocol) : this(protocol, ConnectMode.Normal)
         {
         }

        public ConnectCommand(XcpProtocolClient protocol, ConnectMode mode)
            : base(protocol, 0xFF, 2)
        {
            Mode = mode;
        }

        public ConnectMode Mode
        {
            set
            {
                ((IData)Packet)[1] = (byte)value;
            }
        }
        public new ConnectResponse Response
        {
            get { return (ConnectResponse)base.Response; }
            set { base.Response = value; }
        }

        protected override void SetResponse(IPacket packet)
        {
            Response = new ConnectResponse(Protocol, packet);
        }

        public override int TimeOut
        {
            get
            {
                return Protocol.Timeouts.T1;
            }
        }

        public override async Task SendReceive()
        {
            try
            {
                await Protocol.SendSemaphore.WaitAsync();
                Protocol.Transport.FlushPacketQueue();
                // Unlike the base loop, the queue is flushed once before the first attempt and up
                // to four attempts are made (retry 0 to 3) without logging. After the last attempt
                // the client is terminated and TimeoutException thrown.
                for (int retry = 0; retry <= 3; retry++)
                {
                    await Send();
                    var result = await Receive();

                    if (result)
                    {
                        Protocol.State = ProtocolState.Connected;
                        // Handing the reply to the client is what sets Protocol.ByteOrder, which
                        // any command encoding multi-byte fields needs.
                        Protocol.ConnectResponse = Response;
                        return;
                    }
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
    }
}

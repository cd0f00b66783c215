using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramNextCommand : Command
    {
        /// <summary>
        /// The packet is sized to the data plus two header bytes. NumDataElements counts the
        /// elements still to come in the block, this packet's included.
        /// </summary>
        public ProgramNextCommand(XcpProtocolClient protocol, int numDataElements, byte[] data, int offset, int size) : base(protocol, Xcp.PID_PROGRAM_NEXT, (size + 2))
        {
            NumDataElements = numDataElements;
            Write(data, offset, size);
        }

        public int NumDataElements
        {
            set
            {

                // The count must fit the single byte at index 1.
                if (value < 1 || value > 255) throw new System.ArgumentOutOfRangeException(nameof(NumDataElements));

                Packet[1] = (byte)value;
            }
        }

        public void Write(byte[] data, int offset, int size)
        {
            Packet.Write(2, data, offset, size);
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T5; }
        }
    }
}

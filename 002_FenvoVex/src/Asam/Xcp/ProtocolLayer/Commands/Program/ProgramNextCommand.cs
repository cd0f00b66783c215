using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramNextCommand : Command
    {
        /// <summary>
        /// The base size is only 2. Setting NumDataElements resizes the packet, so it must come
        /// before Write or the data would not fit.
        /// </summary>
        public ProgramNextCommand(XcpProtocolClient protocol, int numDataElements, byte[] data, int offset, int size) : base(protocol, Xcp.PID_PROGRAM_NEXT, 2)
        {
            NumDataElements = numDataElements;
            Write(data, offset, size);
        }

        public int NumDataElements
        {
            set
            {

                // The count plus the two header bytes must fit in one request, so the upper bound
                // is MaximumCtoSize - 2.
                if (value < 1 || value > Protocol.MaximumCtoSize - 2) throw new System.ArgumentOutOfRangeException(nameof(NumDataElements));

                // With 6 elements the packet becomes 8 bytes.
                Packet.Length = value + 2;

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

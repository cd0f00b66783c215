using System;

namespace FenvoVex.Asam.Xcp.TransportLayer.Ble
{
    /// <summary>
    /// A packet of the BLE transport: exactly the bytes of one characteristic write or notification.
    /// Setting Length resizes Data, keeping the bytes that still fit.
    /// </summary>
    public class BlePacket : IPacket
    {
        public BlePacket()
            : this(new byte[0])
        {
        }

        public BlePacket(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }

        public byte this[int index]
        {
            get { return Data[index]; }
            set { Data[index] = value; }
        }

        public int Length
        {
            get { return Data.Length; }
            set
            {
                var data = Data;
                Array.Resize(ref data, value);
                Data = data;
            }
        }

        public void Read(int offset, byte[] buffer, int bufferOffset, int size)
        {
            Array.Copy(Data, offset, buffer, bufferOffset, size);
        }

        public void Write(int offset, byte[] buffer, int bufferOffset, int size)
        {
            Array.Copy(buffer, bufferOffset, Data, offset, size);
        }
    }
}

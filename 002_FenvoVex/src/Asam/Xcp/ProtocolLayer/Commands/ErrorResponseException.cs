using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
    /// <summary>
    /// Thrown when the ECU answers a command with an error packet. ErrorCode is byte 1 of that
    /// packet, or 0xFF when it has none.
    /// </summary>
    public class ErrorResponseException : Exception
    {
        public ErrorResponseException(byte errorCode)
            : base(String.Format("The ECU answered with error code 0x{0:X2}.", errorCode))
        {
            ErrorCode = errorCode;
        }

        public byte ErrorCode { get; }
    }
}

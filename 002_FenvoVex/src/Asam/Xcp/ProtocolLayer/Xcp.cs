/*
 * Holds the one-byte command codes that go in byte 0 of an XCP request packet. They cover memory
 * upload and download, DAQ list setup and start, and flash programming.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer
{
    /// <summary>
    /// XCP command codes (packet identifiers of requests).
    /// </summary>
    public static class Xcp
    {
        /// <summary>
        /// Each value fits in one byte, so it can be stored directly as the packet's first byte.
        /// </summary>
        public const byte PID_UNLOCK = 0xF7;
        public const byte PID_UPLOAD = 0xF5;
        public const byte PID_SHORT_UPLOAD = 0xF4;
        public const byte PID_DOWNLOAD = 0xF0;
        public const byte PID_SHORT_DOWNLOAD = 0xED;
        public const byte PID_CLEAR_DAQ_LIST = 0xE3;
        public const byte PID_SET_DAQ_PTR = 0xE2;
        public const byte PID_WRITE_DAQ = 0xE1;
        public const byte PID_SET_DAQ_LIST_MODE = 0xE0;
        public const byte PID_START_STOP_DAQ_LIST = 0xDE;
        public const byte PID_PROGRAM_START = 0xD2;
        public const byte PID_PROGRAM_CLEAR = 0xD1;
        public const byte PID_PROGRAM = 0xD0;
        public const byte PID_PROGRAM_RESET = 0xCF;
        public const byte PID_PROGRAM_PREPARE = 0xCC;
        public const byte PID_PROGRAM_NEXT = 0xCA;
    }
}

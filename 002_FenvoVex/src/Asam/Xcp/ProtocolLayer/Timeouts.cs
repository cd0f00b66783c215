namespace FenvoVex.Asam.Xcp.ProtocolLayer
{
    /// <summary>
    /// Response timeouts in milliseconds: T1 for most commands, T2 for BUILD_CHECKSUM, T3 for
    /// PROGRAM_START, T4 for PROGRAM_CLEAR and T5 for the other programming commands. The defaults
    /// leave room for the latency of a BLE link.
    /// </summary>
    public class Timeouts
    {
        public int T1 { get; } = 1000;

        public int T2 { get; } = 5000;

        public int T3 { get; } = 1000;

        public int T4 { get; } = 10000;

        public int T5 { get; } = 2000;
    }
}

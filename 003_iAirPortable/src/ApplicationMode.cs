namespace iAirPortable
{
    /// <summary>
    /// The running mode, byte 0 of the bootloader status; writing a value switches to that mode.
    /// </summary>
    public enum ApplicationMode : byte
    {
        Application = 0,
        BcpBootloader = 1,
        McpBootloader = 2
    }
}

// Stand-in for the constants of the Canon EOS camera SDK (namespace EOSDigital.SDK): property ids,
// the save-to choice, camera commands, state events and error codes, limited to the names the
// program uses. The numbers are this stand-in's own.
namespace EOSDigital.SDK
{
    public enum PropertyID
    {
        Av = 0x405,
        Tv = 0x406,
        ISO = 0x402,
        /// <summary>The same property as ISO under its other name.</summary>
        ISOSpeed = ISO,
        SaveTo = 0x0b,
        Evf_DepthOfFieldPreview = 0x504,
    }

    public enum SaveTo
    {
        Camera = 1,
        Host = 2,
        Both = 3,
    }

    public enum CameraCommand
    {
        /// <summary>Moves the focus in live view: the step (1 to 3) in the low bits, 0x8000 for far.</summary>
        DriveLensEvf = 0x103,
    }

    public enum StateEventID
    {
        Shutdown = 0x301,
    }

    public enum ErrorCode
    {
        OK = 0,
        INTERNAL_ERROR = 2,
        DEVICE_BUSY = 0x81,
        SESSION_NOT_OPEN = 0x2003,
        COMM_DISCONNECTED = 0xC1,
    }
}

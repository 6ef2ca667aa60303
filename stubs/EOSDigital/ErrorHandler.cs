// Stand-in for the Canon EOS camera SDK wrapper's error reporting (namespace EOSDigital.API):
// the two static events the program listens to. The stand-in raises SevereErrorHappened when its
// live-view thread fails.
using System;
using EOSDigital.SDK;

namespace EOSDigital.API
{
    public delegate void SevereErrorHandler(object sender, Exception ex);
    public delegate void NonSevereErrorHandler(object sender, ErrorCode ex);

    public static class ErrorHandler
    {
        public static event SevereErrorHandler SevereErrorHappened;
        public static event NonSevereErrorHandler NonSevereErrorHappened;

        internal static void Severe(object sender, Exception ex)
        {
            SevereErrorHappened?.Invoke(sender, ex);
        }

        internal static void NonSevere(object sender, ErrorCode code)
        {
            NonSevereErrorHappened?.Invoke(sender, code);
        }
    }
}

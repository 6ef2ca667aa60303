// Stand-in for the Canon EOS camera SDK wrapper's entry point (EOSDigital.API.CanonAPI): it finds
// one camera on the USB bus, while that camera is switched on (see Camera.SwitchOff / SwitchOn).
using System;
using System.Collections.Generic;

namespace EOSDigital.API
{
    public class CanonAPI : IDisposable
    {
        private readonly Camera camera = new Camera();
        private bool disposed;

        public List<Camera> GetCameraList()
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(CanonAPI));
            var list = new List<Camera>();
            if (camera.PoweredOn)
                list.Add(camera);
            return list;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            if (camera.SessionOpen)
                camera.CloseSession();
        }
    }
}

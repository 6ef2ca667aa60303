// Stand-in for the Canon EOS camera SDK wrapper's camera (EOSDigital.API.Camera), with the
// members the program calls: session, settings (stored and read back), capacity, lens drive,
// shutter with download to the host, live view, and the state events. What the camera sees is
// WallView's: the top-most visible window of the process. Added for tests: SwitchOff / SwitchOn
// (the user turns the camera off or on) and FocusPosition (where the lens drive has moved).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using EOSDigital.SDK;

namespace EOSDigital.API
{
    public delegate void CameraEventHandler(Camera sender);
    public delegate void ProgressHandler(object sender, int progress);
    public delegate void StateChangedHandler(Camera sender, StateEventID eventID, int parameter);
    public delegate void DownloadReadyHandler(Camera sender, DownloadInfo Info);
    public delegate void LiveViewUpdatedHandler(Camera sender, Stream img);

    /// <summary>A photo waiting in the camera for the host to download it.</summary>
    public class DownloadInfo
    {
        internal readonly byte[] Data;
        internal readonly string Extension;

        internal DownloadInfo(byte[] data, string extension)
        {
            Data = data;
            Extension = extension;
        }
    }

    public class Camera
    {
        /// <summary>Live-view frames per second.</summary>
        private const int LiveFps = 4;
        /// <summary>Time the camera takes from the shutter to offering the photo.</summary>
        private const int ShotDelayMs = 300;

        public bool camera_name_init_flag;
        public bool take_photo_flag;
        public bool aging_camera_flag;

        public event ProgressHandler ProgressChanged;
        public event StateChangedHandler StateChanged;
        public event DownloadReadyHandler DownloadReady;
        public event CameraEventHandler CameraHasShutdown;
        public event LiveViewUpdatedHandler LiveViewUpdated;

        private static int photoNumber;
        private static readonly object fileLock = new object();

        private readonly object settingsLock = new object();
        private readonly Dictionary<PropertyID, int> settings = new Dictionary<PropertyID, int>
        {
            { PropertyID.Av, AvValues.GetValue("8.0").IntValue },
            { PropertyID.Tv, TvValues.GetValue("1/60").IntValue },
            { PropertyID.ISO, ISOValues.GetValue("100").IntValue },
            { PropertyID.SaveTo, (int)SaveTo.Camera },
            { PropertyID.Evf_DepthOfFieldPreview, 0 },
        };
        private volatile object liveToken;

        internal bool PoweredOn { get; private set; } = true;

        public string DeviceName { get { return "Canon EOS 5D Mark IV"; } }
        public bool SessionOpen { get; private set; }
        public bool IsLiveViewOn { get; private set; }
        /// <summary>Lens position moved by DriveLensEvf: near steps lower it, far steps raise it.</summary>
        public int FocusPosition { get; private set; }

        public void OpenSession()
        {
            if (!PoweredOn)
                throw new InvalidOperationException("The camera does not answer (it is switched off).");
            SessionOpen = true;
        }

        public void CloseSession()
        {
            if (IsLiveViewOn)
                StopLiveView(true);
            SessionOpen = false;
        }

        public CameraValue[] GetSettingsList(PropertyID propId)
        {
            CheckSession();
            switch (propId)
            {
                case PropertyID.Av: return (CameraValue[])AvValues.Values.Clone();
                case PropertyID.Tv: return (CameraValue[])TvValues.Values.Clone();
                case PropertyID.ISO: return (CameraValue[])ISOValues.Values.Clone();
                default: return new CameraValue[0];
            }
        }

        public void SetSetting(PropertyID propId, object value)
        {
            int v = Convert.ToInt32(value);
            CheckSession();
            lock (settingsLock)
                settings[propId] = v;
        }

        public void SetSetting(PropertyID propId, int value, int inParam)
        {
            CheckSession();
            lock (settingsLock)
                settings[propId] = value;
        }

        public int GetInt32Setting(PropertyID propId, int inParam = 0)
        {
            CheckSession();
            lock (settingsLock)
                return settings.TryGetValue(propId, out int v) ? v : 0;
        }

        /// <summary>Tells the camera how much room the host has for photos saved to it.</summary>
        public void SetCapacity(int bytesPerSector, int numberOfFreeClusters)
        {
            CheckSession();
            if (bytesPerSector <= 0 || numberOfFreeClusters < 0)
                throw new ArgumentException("Invalid capacity");
        }

        public void SendCommand(CameraCommand command, int inParam = 0)
        {
            CheckSession();
            if (command != CameraCommand.DriveLensEvf)
                throw new ArgumentException("Unsupported command " + command);
            int step = inParam & 0x7FFF;
            if (step < 1 || step > 3)
                throw new ArgumentException("Invalid lens drive step " + inParam);
            int amount = step == 1 ? 1 : step == 2 ? 10 : 100;
            FocusPosition += (inParam & 0x8000) != 0 ? amount : -amount;
        }

        /// <summary>
        /// Photographs the wall now (on the window's UI thread) and, when photos are saved to the
        /// host, raises DownloadReady from another thread shortly after.
        /// </summary>
        public void TakePhotoShutterAsync()
        {
            CheckSession();
            byte[] data;
            using (Bitmap shot = WallView.Photograph(WallView.PhotoScale))
            using (var ms = new MemoryStream())
            {
                shot.Save(ms, ImageFormat.Bmp);
                data = ms.ToArray();
            }
            int saveTo = GetInt32Setting(PropertyID.SaveTo);
            if (saveTo != (int)SaveTo.Host && saveTo != (int)SaveTo.Both)
                return; // kept on the camera's card
            var info = new DownloadInfo(data, ".bmp");
            var t = new Thread(() =>
            {
                Thread.Sleep(ShotDelayMs);
                if (SessionOpen)
                    DownloadReady?.Invoke(this, info);
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Writes the photo into directory under a fresh name and returns its path.</summary>
        public string DownloadFile(DownloadInfo Info, string directory)
        {
            if (Info == null)
                throw new ArgumentNullException(nameof(Info));
            CheckSession();
            Directory.CreateDirectory(directory);
            lock (fileLock)
            {
                string path;
                do
                {
                    photoNumber = photoNumber % 9999 + 1;
                    path = Path.Combine(directory, "IMG_" + photoNumber.ToString("D4") + Info.Extension);
                } while (File.Exists(path));
                int half = Info.Data.Length / 2;
                using (var f = new FileStream(path, FileMode.CreateNew))
                {
                    f.Write(Info.Data, 0, half);
                    ProgressChanged?.Invoke(this, 50);
                    f.Write(Info.Data, half, Info.Data.Length - half);
                }
                ProgressChanged?.Invoke(this, 100);
                return path;
            }
        }

        /// <summary>
        /// Starts sending frames of the wall through LiveViewUpdated, a few a second, from a
        /// background thread, until StopLiveView or CloseSession.
        /// </summary>
        public void StartLiveView()
        {
            CheckSession();
            if (IsLiveViewOn)
                return;
            IsLiveViewOn = true;
            object token = new object();
            liveToken = token;
            var t = new Thread(() => LiveLoop(token));
            t.IsBackground = true;
            t.Name = "EOS live view";
            t.Start();
        }

        /// <summary>Stops the frames; it does not wait for a frame in flight.</summary>
        public void StopLiveView(bool LVOff)
        {
            liveToken = null;
            IsLiveViewOn = false;
        }

        private void LiveLoop(object token)
        {
            var clock = new Stopwatch();
            while (liveToken == token && SessionOpen)
            {
                clock.Restart();
                try
                {
                    var ms = new MemoryStream();
                    using (Bitmap frame = WallView.Photograph(WallView.LiveScale))
                        frame.Save(ms, ImageFormat.Bmp);
                    ms.Position = 0;
                    // The stream is left to the receiver: a Bitmap made from it may need it.
                    if (liveToken == token)
                        LiveViewUpdated?.Invoke(this, ms);
                }
                catch (Exception ex)
                {
                    // A failing live view ends, once, with a severe error.
                    if (liveToken == token)
                    {
                        StopLiveView(true);
                        ErrorHandler.Severe(this, ex);
                    }
                    return;
                }
                int wait = 1000 / LiveFps - (int)clock.ElapsedMilliseconds;
                if (wait > 0)
                    Thread.Sleep(wait);
            }
        }

        /// <summary>
        /// For tests: the user switches the camera off. StateChanged (Shutdown) and
        /// CameraHasShutdown are raised on the caller's thread, live view stops and the session
        /// closes; CanonAPI finds no camera until SwitchOn.
        /// </summary>
        public void SwitchOff()
        {
            if (!PoweredOn)
                return;
            PoweredOn = false;
            StopLiveView(true);
            StateChanged?.Invoke(this, StateEventID.Shutdown, 0);
            CameraHasShutdown?.Invoke(this);
            SessionOpen = false;
        }

        /// <summary>For tests: the user switches the camera back on; a new session is needed.</summary>
        public void SwitchOn()
        {
            PoweredOn = true;
        }

        private void CheckSession()
        {
            if (!PoweredOn)
                throw new InvalidOperationException("The camera is switched off.");
            if (!SessionOpen)
                throw new InvalidOperationException("No session is open with the camera.");
        }
    }
}

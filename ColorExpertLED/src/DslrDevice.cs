/*
 * Wraps an EOSDigital Camera for capture and live view. connect opens the session, subscribes to
 * the camera's events, caches the Av, Tv and ISO value lists and routes shots to the host.
 * TakePhotoSync raises remainPictureCnt, fires the shutter and blocks until Camera_DownloadReady
 * saves the file and lowers the count. Live view frames replace liveBmp under LiveLock and are
 * passed on through LiveImageUpdated. A Shutdown state event clears cameraConnect, tears the
 * session down and raises Disconnected. Most failures are shown in a message box rather than
 * thrown.
 */
using System;
using System.Drawing;
using System.IO;
using EOSDigital.API;
using EOSDigital.SDK;

namespace ColorExpertLED
{

    public class DslrDevice : IDisposable
    {
        private Camera camera = null;
        /// <summary>
        /// These three lists are null until connect reads them from the camera.
        /// </summary>
        private CameraValue[] avList;
        private CameraValue[] tvList;
        private CameraValue[] ISOList;
        private Bitmap liveBmp = null;
        /// <summary>
        /// Public so consumers can copy LiveBmp under the same lock the frame callback uses.
        /// </summary>
        public object LiveLock = new object();
        /// <summary>
        /// Set once OpenSession succeeds and cleared only by the Shutdown event. Unlike Connected,
        /// which asks the camera for SessionOpen, it also stops the wait in TakePhotoSync.
        /// </summary>
        private bool cameraConnect = false;

        /// <summary>
        /// The number of shots taken through TakePhotoSync whose files have not yet been
        /// downloaded.
        /// </summary>
        private int remainPictureCnt = 0;


        private bool isLiveMode = false;

        public DslrDevice(Camera camera)
        {
            this.camera = camera;
        }

        public Bitmap LiveBmp
        {
            get
            {
                lock (LiveLock)
                    return this.liveBmp;
            }
        }
        public string DeviceName { get { return camera.DeviceName; } }
        public bool Connected { get { return camera.SessionOpen; } }
        public CameraValue[] Avs { get { return avList; } }
        public CameraValue[] TVs { get { return tvList; } }
        public CameraValue[] ISOs { get { return ISOList; } }
        /// <summary>
        /// Each Selected property reads the raw Int32 from the camera on every call and maps it
        /// through the matching value table.
        /// </summary>
        public CameraValue SelectedAv { get { return AvValues.GetValue(camera.GetInt32Setting(PropertyID.Av)); } }
        public CameraValue SelectedTv { get { return TvValues.GetValue(camera.GetInt32Setting(PropertyID.Tv)); } }
        public CameraValue SelectedISO { get { return ISOValues.GetValue(camera.GetInt32Setting(PropertyID.ISO)); } }

        /// <summary>
        /// These write-only flags are forwarded to fields on the Camera; their effect lies there.
        /// </summary>
        public bool InitNameFlag { set { camera.camera_name_init_flag = value; } }
        public bool TakePhotoFlag { set { camera.take_photo_flag = value; } }
        public bool IsDownLoading { get { return (remainPictureCnt > 0); } }


        public event LiveViewImageUpdatedHandler LiveImageUpdated;
        public event EventHandler Disconnected;

        /// <summary>
        /// Any exception, from opening the session or any later step, shows a message and gives
        /// false rather than propagating.
        /// </summary>
        public bool connect()
        {
            try
            {
                camera.OpenSession();
                cameraConnect = true;
                camera.ProgressChanged += Camera_ProgressChanged;
                camera.StateChanged += Camera_StateChanged;
                camera.DownloadReady += Camera_DownloadReady;
                camera.CameraHasShutdown += Camera_CameraHasShutdown;

                avList = camera.GetSettingsList(PropertyID.Av);
                tvList = camera.GetSettingsList(PropertyID.Tv);
                ISOList = camera.GetSettingsList(PropertyID.ISO);

                // Shots go to the PC through DownloadReady. The capacity call declares host space
                // (4096 and int.MaxValue as passed), which the camera checks before saving to the
                // host.
                camera.SetSetting(PropertyID.SaveTo, (int)SaveTo.Host);
                camera.SetCapacity(4096, int.MaxValue);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox("Connect failed : " + e.Message);
                return false;
            }
        }


        private void Camera_CameraHasShutdown(Camera sender)
        {
        }

        public void SetPreviewMode(bool isPrev)
        {
            // Does nothing before a successful connect or after a shutdown event.
            if (cameraConnect)
            {
                if (isPrev)
                {
                    camera.SetSetting(PropertyID.Evf_DepthOfFieldPreview, 1, 0);
                }
                else
                {
                    camera.SetSetting(PropertyID.Evf_DepthOfFieldPreview, 0, 0);
                }
            }
        }

        /// <summary>
        /// Failures only show a message, so the caller cannot tell whether the value was applied.
        /// </summary>
        public void SetSetting(PropertyID id, object value)
        {
            try
            {
                camera.SetSetting(id, value);
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox("Camera Setting Failed : " + e.Message);
            }
        }

        public int GetInt32Setting(PropertyID id)
        {
            return camera.GetInt32Setting(id, 0);
        }


        public void SendCommand(CameraCommand cmd, int param = 0)
        {
            try
            {
                camera.SendCommand(cmd, param);
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox("Camera command sending is failed : " + e.Message);
            }
        }

        /// <summary>
        /// Blocks the calling thread. Trace: the count goes from 0 to 1, the thread sleeps 500 ms
        /// if wait is set, and the shutter fires. The loop then sleeps 1 s per pass and checks t
        /// before increasing it, so the throw comes on the 22nd pass, about 22.5 s in all.
        /// </summary>
        public bool TakePhotoSync(bool wait = true)
        {
            try
            {
                // Raised before the shutter fires, so a DownloadReady arriving quickly still finds
                // a count above zero to lower.
                remainPictureCnt++;

                if (wait)
                    System.Threading.Thread.Sleep(500);

                // A camera that is off, here or during the wait, throws to the catch below, which
                // resets the count and returns false without a message box, as the timeout does.
                if (cameraConnect)
                    camera.TakePhotoShutterAsync();
                else
                    throw new System.InvalidProgramException();

                int t = 0;

                // The count is shared, so this waits for every pending shot, including ones from
                // earlier calls.
                while (remainPictureCnt > 0)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (t > 20)
                        throw new System.InvalidProgramException();
                    t++;

                    if (!cameraConnect)
                        throw new System.InvalidProgramException();
                }
                return true;

            }
            catch (System.InvalidProgramException)
            {
                // Resetting to zero also drops any other shots still pending.
                remainPictureCnt = 0;
                return false;
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox("TakePhoto Fail : " + e.Message);
                remainPictureCnt = 0;
                return false;
            }
        }

        public bool IsLiveMode
        {
            get { return isLiveMode; }
        }

        public void startLiveMode()
        {
            // Subscribing before StartLiveView lets the first frames reach the handler.
            camera.LiveViewUpdated += Camera_LiveViewUpdated;
            camera.StartLiveView();
            isLiveMode = true;
        }

        /// <summary>
        /// The bitmap is disposed inside LiveLock, as the live view callback does.
        /// </summary>
        public void stopLiveMode()
        {
            lock (LiveLock)
            {
                if (null != liveBmp)
                {
                    liveBmp.Dispose();
                    liveBmp = null;
                }
            }
            camera.LiveViewUpdated -= Camera_LiveViewUpdated;
            // Skipped after a shutdown event, when cameraConnect is false or the session is
            // already closed.
            if (cameraConnect && camera.SessionOpen)
            {
                camera.StopLiveView(true);
            }
            isLiveMode = false;
        }

        public bool AgingFlag { get { return camera.aging_camera_flag; } set { camera.aging_camera_flag = value; } }
        private void Camera_DownloadReady(Camera sender, DownloadInfo Info)
        {
            try
            {
                // With an empty path the file is not downloaded and the count stays raised, so a
                // waiting TakePhotoSync runs to its timeout.
                string dir = Properties.Settings.Default.DSLR_PATH;
                if (dir == "")
                {
                    MessageBox.ShowMessageBox("Set Path to download file");
                    return;
                }
                sender.DownloadFile(Info, dir);
                // Lowered only when the download succeeds. A failed download leaves the count high
                // until the timeout resets it; a download after that reset leaves it at zero.
                if (remainPictureCnt > 0)
                    remainPictureCnt--;
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox(e.Message);
            }
        }

        void Camera_StateChanged(Camera sender, StateEventID eventID, int parameter)
        {
            try
            {
                if (eventID == StateEventID.Shutdown)
                {
                    // Cleared first so a TakePhotoSync loop stops on its next pass and a later
                    // stopLiveMode skips StopLiveView.
                    cameraConnect = false;
                    disconnect();
                    // Raised with null event args, after the session has been closed.
                    Disconnected?.Invoke(this, null);
                }
            }
            catch (Exception e)
            {
                MessageBox.ShowMessageBox("Camera StateChanged : " + e.Message);
            }
        }
        private void Camera_ProgressChanged(object sender, int progress)
        {
        }

        private void Camera_LiveViewUpdated(Camera sender, Stream img)
        {
            try
            {
                Bitmap frame;
                // The swap happens under LiveLock, so LiveBmp readers and stopLiveMode see either
                // the old or the new bitmap, never one mid-replacement.
                lock (LiveLock)
                {
                    if (null != liveBmp)
                    {
                        liveBmp.Dispose();
                        liveBmp = null;
                    }
                    liveBmp = new Bitmap(img);
                    frame = liveBmp;
                }

                // Raised after the lock is released, with the bitmap as the sender and null args,
                // so the handler does not hold LiveLock while it runs.
                if (LiveImageUpdated != null)
                {
                    // The handler is given this frame's bitmap, which the next frame or
                    // stopLiveMode may dispose at any time; to keep the frame, copy LiveBmp
                    // inside LiveLock.
                    LiveImageUpdated(frame, null);
                }
            }
            catch (Exception e)
            {
                // Errors are shown only while live view is on, so frames failing during a stop
                // stay silent.
                if (camera.IsLiveViewOn)
                    MessageBox.ShowMessageBox("LiveViewUpdated Error : " + e.Message);
            }
        }


        public void disconnect()
        {
            // Handlers are removed first so no camera callbacks run during teardown.
            camera.LiveViewUpdated -= Camera_LiveViewUpdated;
            camera.ProgressChanged -= Camera_ProgressChanged;
            camera.StateChanged -= Camera_StateChanged;
            camera.DownloadReady -= Camera_DownloadReady;

            if (camera.IsLiveViewOn)
            {
                // Depth-of-field preview is turned off before live view is stopped.
                camera.SetSetting(PropertyID.Evf_DepthOfFieldPreview, 0, 0);
                camera.StopLiveView(true);
            }
            // CloseSession is called only while the session is open, so a second disconnect, such
            // as from Dispose after a shutdown event, skips it.
            if (camera?.SessionOpen == true)
            {
                camera.CloseSession();
            }
        }

        public void Dispose()
        {
            // Disposing does the same as disconnect, and the class has no finalizer of its own.
            disconnect();
        }
    }
}

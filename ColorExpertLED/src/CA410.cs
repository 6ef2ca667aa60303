/*
 * Drives a CA-410 colorimeter through the CASDK2 SDK behind the shared ColorimeterDevice
 * interface. connect() auto-connects, takes the single Ca, memory and probe objects, and sets up
 * the instrument; measure() and DoMeasurement() use those objects, so connect() must succeed
 * first. Each measure() call takes two readings, one for chromaticity, luminance and XYZ and one
 * for colour temperature and duv, then returns the display mode to 0. disconnect() releases the
 * SDK connection and clears the connected flag.
 */
using System;
using System.Windows.Forms;

namespace ColorExpertLED
{
    class CA410 : ColorimeterDevice
    {
        /// <summary>
        /// Set only by a successful connect(); objCa200_2 holds the connection, and the other three
        /// are fetched from it.
        /// </summary>
        private CASDK2.CASDK2Ca200 objCa200_2 = null;
        private CASDK2.CASDK2Ca objCa_2 = null;
        private CASDK2.CASDK2Probe objProbe_2 = null;
        private CASDK2.CASDK2Memory objMemory_2 = null;

        public CA410()
        {
            this.SdkType = SDK_TYPE.CA_SDK2;
        }

        public override String DeviceName
        {
            get { return "CA-410"; }
        }

        public override bool connect()
        {
            try
            {
                // Stored before connecting but written out only by the Save call after success, so
                // after a failure the change stays unsaved in memory.
                Properties.Settings.Default.LAST_SELECTED_COLORIMETER = "410";
                this.objCa200_2 = new CASDK2.CASDK2Ca200();

                // A nonzero result from AutoConnect goes to the failure branch without throwing.
                if (this.objCa200_2.AutoConnect() == 0)
                {
                    this.objCa200_2.get_SingleCa(out this.objCa_2);
                    this.objCa_2.get_Memory(out this.objMemory_2);
                    this.objCa_2.get_SingleProbe(out this.objProbe_2);

                    // Zero calibration and the settings below run once per connection, before any
                    // measurement.
                    this.objCa_2.CalZero();
                    this.objCa_2.put_DisplayProbe("P1");
                    this.objCa_2.put_SyncMode(4, 60.0);
                    this.objCa_2.put_AveragingMode(1);
                    this.objCa_2.put_BrightnessUnit(1);
                    
                }
                else
                {
                    MessageBox.ShowMessageBox("CA-410 Connection is failed.");
                    return false;
                }
                Properties.Settings.Default.Save();
                this.bConnected = true;
                return true;
            }
            catch (Exception ex)
            {
                // A setup call that throws after AutoConnect leaves the device connected with
                // bConnected false, so the connection is released here as disconnect() does.
                if (this.objCa200_2 != null)
                {
                    this.objCa200_2.AutoDisconnect();
                    this.objCa200_2.Dispose();
                    this.objCa200_2 = null;
                }
                throw ex;
            }
        }

        public override void disconnect()
        {
            if (!this.Connected)
            {
                return;
            }
            this.objCa200_2.AutoDisconnect();
            this.objCa200_2.Dispose();
            this.objCa200_2 = null;
            this.bConnected = false;
        }

        public override MeasureResult DoMeasurement(double[] colorData)
        {
            MeasureResult result = new MeasureResult();
            // measure() has already shown why it failed; the run stops instead of taking the
            // zeros as a reading.
            if (!this.measure(result))
                throw new CancelReqestException();
            // colorData must hold at least five elements, filled in the order X, Y, Z, cct, duv.
            colorData[0] = result.X;
            colorData[1] = result.Y;
            colorData[2] = result.Z;
            colorData[3] = result.cct;
            colorData[4] = result.duv;

            return result;
        }


        public override bool measure(MeasureResult result)
        {
            try
            {
                // Every reading uses channel 1 and starts in display mode 0.
                this.objMemory_2.put_ChannelNO(1);
                this.objCa_2.put_DisplayMode(0);
                this.objCa_2.Measure();

                // Slots 0-2 hold sx, sy and Lv, slots 3-4 hold T and duv, and slots 5-7 hold X, Y
                // and Z; each value is narrowed to float when copied into result.
                double[] ca410data = new double[8];
                this.objProbe_2.get_sx(out ca410data[0]);
                this.objProbe_2.get_sy(out ca410data[1]);
                this.objProbe_2.get_Lv(out ca410data[2]);
                this.objProbe_2.get_X(out ca410data[5]);
                this.objProbe_2.get_Y(out ca410data[6]);
                this.objProbe_2.get_Z(out ca410data[7]);

                result.lv = (float)ca410data[2];
                result.x = (float)ca410data[0];
                result.y = (float)ca410data[1];
                result.X = (float)ca410data[5];
                result.Y = (float)ca410data[6];
                result.Z = (float)ca410data[7];


                // Temperature and duv are read only after a second Measure in display mode 1, so
                // each call takes two readings.
                this.objCa_2.put_DisplayMode(1);
                this.objCa_2.Measure();
                this.objProbe_2.get_T(out ca410data[3]);
                this.objProbe_2.get_duv(out ca410data[4]);
                result.cct = (float)ca410data[3];
                result.duv = (float)ca410data[4];


                // Restoring mode 0 leaves the next call in the state the first reading expects.
                this.objCa_2.put_DisplayMode(0);
                return true;
            }
            catch (Exception ex)
            {
                // If an SDK call throws midway, the fields of result set before it stay filled,
                // and the display mode can be left at 1.
                MessageBox.ShowMessageBox("Measure failed : " + ex.Message);
                return false;
            }
        }

    }
}

/*
 * Runs a color calibration of an LED wall on a background thread while this borderless popup shows
 * a progress bar and a percentage. OnLoad sizes the bar from the calibration mode, the iteration
 * count and the group count, then starts the worker. DoWork goes through the selected
 * master-cabinet groups. For each group it shows blue, green, red and white patterns on the S-Box,
 * measures each one with the colorimeter and hands the four readings to LEDCalibration. After each
 * group it releases the devices and writes a correction-matrix text file. Stop only raises a
 * cancel request, which the worker turns into a CancelReqestException at its next check, and the
 * completion handler closes the popup with "STOP" or "COMPLETE".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using OpenCvSharp;
using ColorExpertLED;
using OpenCvSharp.Extensions;

namespace ColorExpertLED
{
    public class ColorCalibrationProgressPopup : CustomPopup
    {
        /// <summary>
        /// Shared by OnLoad and the worker: OnLoad counts its master-cabinet groups, and DoWork
        /// connects it, drives patterns on it and disconnects it for each group.
        /// </summary>
        private SBoxDevice sBox;
        private ColorimeterDevice colorimeter;
        /// <summary>
        /// Read for the group ID, cabinet ID, module number, mode and iteration count, and passed
        /// by ref to the calibration routines; MakeResultCCMatrix reads its CCMatrixResult
        /// afterwards.
        /// </summary>
        private ColorimeterPage.InputParameters parameters;
        /// <summary>
        /// Created only in OnLoad, so CheckCancelRequest and the stop button rely on OnLoad having
        /// run first.
        /// </summary>
        public BackgroundWorker backgroundWorker;

        /// <summary>
        /// Only stores its arguments; no device is touched until OnLoad starts the worker.
        /// </summary>
        public ColorCalibrationProgressPopup(SBoxDevice sbox, ColorimeterDevice coli, ref ColorimeterPage.InputParameters parameters)
        {
            InitializeComponent();
            colorimeter = coli;
            sBox = sbox;
            this.parameters = parameters;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each ReportProgress call from the worker advances the bar by exactly this one step,
            // whatever value it carries, so Maximum is a count of expected reports.
            progressBar.Step = 1;

            // This must match the selection in DoWork: a nonzero MDC_GroupID means exactly one
            // group, and zero means every group.
            int groupCount = 0;
            if (parameters.MDC_GroupID != 0)
                groupCount = 1;
            else
                groupCount = sBox.MasterCabinets.Count;

            // Worked example with MaxIteration 10 and two groups: PRIMARY_COLOR gives (5 + 30 + 8)
            // * 2 = 86, WHITE_BALANCE gives (13 + 8) * 2 = 42, and GAMUT_MAPPING gives (13 + 12 *
            // 3 + 8) * 2 = 114. Any other mode leaves Maximum at the ProgressBar default of 100.
            switch (parameters.calibrationMode)
            {
                case ColorimeterPage.CalibrationMode.PRIMARY_COLOR:
                    progressBar.Maximum = (5 + (parameters.MaxIteration * 3) + 8) * groupCount;
                    break;
                case ColorimeterPage.CalibrationMode.WHITE_BALANCE:
                    progressBar.Maximum = ((parameters.MaxIteration + 3) + 8) * groupCount;
                    break;
                case ColorimeterPage.CalibrationMode.GAMUT_MAPPING:
                    progressBar.Maximum = ((parameters.MaxIteration + 3) + (((parameters.MaxIteration + 1) + 1) * 3) + 8) * groupCount;
                    break;
            }

            // Handlers are attached before RunWorkerAsync, so no progress or completion event can
            // be raised without them. ProgressChanged and RunWorkerCompleted run on the thread
            // that loaded the popup, which lets them touch controls.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Turns a pending stop into a CancelReqestException. It is public, and the popup itself is
        /// handed to the LEDCalibration routines. Inside DoWork, each catch turns the exception
        /// into e.Cancel and releases the devices.
        /// </summary>
        public void CheckCancelRequest()
        {
            if (backgroundWorker.CancellationPending)
            {
                throw new CancelReqestException();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Forces a full collection and waits for finalizers before the popup closes, after the
            // worker has finished with the devices.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // An exception out of DoWork (a device or file error) is shown and the run ends as
            // stopped. Cancelled is true only when DoWork set e.Cancel.
            if (e.Error != null)
            {
                MessageBox.ShowMessageBox(e.Error.Message);
                ClosePopup("STOP");
                return;
            }
            if (e.Cancelled)
            {
                ClosePopup("STOP");
                return;
            }
            ClosePopup("COMPLETE");
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Zero reports only refresh the label. Example: Value 43 of Maximum 86 shows "50 %".
            // The cast truncates, so 1 of 86 shows "1 %" rather than 1.16.
            if (e.ProgressPercentage > 0)
            {
                progressBar.PerformStep();
            }
            percentLabel.Text = ((int)(((double)progressBar.Value / (double)progressBar.Maximum) * 100)).ToString() + " %";
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same selection as OnLoad: a nonzero MDC_GroupID picks that key out of
            // MasterCabinets, and zero takes every group in key-enumeration order.
            List<MasterCabinet> masterCabinets = new List<MasterCabinet>();
            if (parameters.MDC_GroupID != 0)
            {
                masterCabinets.Add(sBox.MasterCabinets[parameters.MDC_GroupID]);
            }
            else
            {
                foreach (int groupID in sBox.MasterCabinets.Keys)
                {
                    masterCabinets.Add(sBox.MasterCabinets[groupID]);
                }
            }
            Logger.WowWriteLine("CCW:: Master Cabinet Count : {0}", masterCabinets.Count);

            foreach (MasterCabinet masterCabinet in masterCabinets)
            {
                Logger.WowWriteLine("Trying {0} Master Cabinet connection", masterCabinet.GroupID);
                // A failed connection ends the whole run as cancelled. Later groups are not
                // attempted, and the popup closes with "STOP" without an error message.
                if (masterCabinet.connect() == false)
                {
                    Logger.WowWriteLine("Connection Fail");
                    e.Cancel = true;
                    return;
                }
                Logger.WowWriteLine("Connection Success");

                if (parameters.calibrationMode == ColorimeterPage.CalibrationMode.PRIMARY_COLOR)
                {
                    Logger.WriteLine("[RGB Luminance Calibration Start]");
                }
                else
                {
                    Logger.WriteLine("[Module Calibration Start]");
                }

                // The first cancel check comes before any device work, so a stop pressed right
                // after opening leaves only this master cabinet to disconnect.
                try
                {
                    CheckCancelRequest();
                }
                catch (CancelReqestException)
                {
                    e.Cancel = true;
                    masterCabinet.disconnect();
                    return;
                }
                backgroundWorker.ReportProgress(1);

                // Resets module color correction for the chosen cabinet and module before
                // measuring. The 3 s sleep then passes before the second check, so a stop during
                // that wait ends the group before the S-Box is touched.
                masterCabinet.ResetModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383);
                Thread.Sleep(3000);

                try
                {
                    CheckCancelRequest();
                }
                catch (CancelReqestException)
                {
                    e.Cancel = true;
                    masterCabinet.disconnect();
                    return;
                }

                Logger.WowWriteLine("Trying S-Box Connection");
                // This is connected once per group and disconnected with the group's master
                // cabinet, so no group leaves it open for the next.
                sBox.connectSbox();
                Logger.WowWriteLine("Complete Connection");

                // Each reading holds five values, logged as X, Y, Z, cct and duv. The CA_SDK
                // colorimeter fills the float arrays and every other SDK fills the double arrays.
                // Only one set is filled, and that same set is passed to calibration below.
                double[] w = new double[5];
                double[] r = new double[5];
                double[] g = new double[5];
                double[] b = new double[5];

                float[] wf = new float[5];
                float[] rf = new float[5];
                float[] gf = new float[5];
                float[] bf = new float[5];

                try
                {
                    // Each pattern gets a one-second settle before measuring, and a progress step
                    // plus a cancel check after it. The patterns are measured blue, green, red,
                    // white, but handed on as red, green, blue, white.
                    Logger.WriteLine("Pattern Displaying : Blue...");
                    sBox.SetBlueScreen();
                    Thread.Sleep(1000);
                    Logger.WriteLine("Measuring....");
                    if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                    {
                        colorimeter.DoMeasurement(bf);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", bf[0], bf[1], bf[2], bf[3], bf[4]);
                    }
                    else
                    {
                        colorimeter.DoMeasurement(b);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", b[0], b[1], b[2], b[3], b[4]);
                    }

                    backgroundWorker.ReportProgress(2);
                    CheckCancelRequest();

                    Logger.WriteLine("Pattern Displaying : Green...");
                    sBox.SetGreenScreen();
                    Thread.Sleep(1000);
                    Logger.WriteLine("Measuring...");

                    if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                    {
                        colorimeter.DoMeasurement(gf);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", gf[0], gf[1], gf[2], gf[3], gf[4]);
                    }
                    else
                    {
                        colorimeter.DoMeasurement(g);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", g[0], g[1], g[2], g[3], g[4]);
                    }

                    backgroundWorker.ReportProgress(3);
                    CheckCancelRequest();

                    Logger.WriteLine("Pattern Displaying : Red...");
                    sBox.SetRedScreen();
                    Thread.Sleep(1000);
                    Logger.WriteLine("Measuring...");
                    if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                    {

                        colorimeter.DoMeasurement(rf);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", rf[0], rf[1], rf[2], rf[3], rf[4]);
                    }
                    else
                    {
                        colorimeter.DoMeasurement(r);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", r[0], r[1], r[2], r[3], r[4]);
                    }

                    backgroundWorker.ReportProgress(4);
                    CheckCancelRequest();

                    Logger.WriteLine("Pattern Displaying : White...");
                    sBox.SetWhiteScreen();
                    Thread.Sleep(1000);
                    Logger.WriteLine("Measuring...");
                    if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                    {

                        colorimeter.DoMeasurement(wf);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", wf[0], wf[1], wf[2], wf[3], wf[4]);
                    }
                    else
                    {
                        colorimeter.DoMeasurement(w);
                        Logger.WriteLine("Measure....Result X:{0:F5} Y:{1:F5} Z:{2:F5} cct:{3:F5} duv:{4:F5} ", w[0], w[1], w[2], w[3], w[4]);
                    }
                    backgroundWorker.ReportProgress(5);
                    CheckCancelRequest();

                    // PRIMARY_COLOR runs the luminance routine. WHITE_BALANCE and GAMUT_MAPPING
                    // both go to Calibration with the same arguments, and the mode travels inside
                    // parameters.
                    if (parameters.calibrationMode == ColorimeterPage.CalibrationMode.PRIMARY_COLOR)
                    {
                        Logger.WowWriteLine("START LuminanceCalibration ");
                        if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                        {
                            //색차계 전용 (float형)
                            LEDCalibration.luminanceCalibration(masterCabinet, ref parameters, rf, gf, bf, wf, colorimeter, this);
                        }
                        else
                        {
                            //정상
                            LEDCalibration.luminanceCalibration(masterCabinet, ref parameters, r, g, b, w, colorimeter, this);
                        }
                        Logger.WowWriteLine("End LuminaceCalibration ");
                    }
                    else
                    {
                        Logger.WowWriteLine("START Calibration(W/B or Gamut ");
                        if (colorimeter.SdkType == SDK_TYPE.CA_SDK)
                        {
                            //색차계
                            LEDCalibration.Calibration(masterCabinet, ref parameters, rf, gf, bf, wf, colorimeter, this);
                        }
                        else
                        {
                            //일반
                            LEDCalibration.Calibration(masterCabinet, ref parameters, r, g, b, w, colorimeter, this);
                        }
                        Logger.WowWriteLine("END Calibration(W/B or Gamut ");
                    }

                    // Both devices are released before the result file is written, so a file error
                    // after this point reaches the generic catch with the group's measurements
                    // already done.
                    Logger.WowWriteLine("Trying {0} MasterCabinet Disconnection ", masterCabinet.GroupID);
                    masterCabinet.disconnect();
                    sBox.disconnectSBox();
                    Logger.WowWriteLine("Complete disconnection");

                    Logger.WowWriteLine("Making Result File (CCMatrix)");
                    MakeResultCCMatrix(parameters, masterCabinet);
                    Logger.WowWriteLine("Complete Making Result File (CCMatrix)");
                }
                catch (CancelReqestException)
                {
                    // A CancelReqestException thrown anywhere in the try block lands here. Both
                    // devices are released, and the remaining groups are skipped.
                    e.Cancel = true;
                    masterCabinet.disconnect();
                    sBox.disconnectSBox();
                    return;
                }
                catch (Exception)
                {
                    // Any other exception releases both devices and is rethrown. The worker then
                    // reports it through e.Error, and the completion handler shows its message.
                    masterCabinet.disconnect();
                    sBox.disconnectSBox();
                    throw;
                }
            }

            // Runs once, after the last group has finished.
            sBox.disconnectSBox();
            Logger.WowWriteLine("END Calibration");

        }

        /// <summary>
        /// Orders cabinets by ascending id: the result is negative when c1.id is smaller and zero
        /// when the ids are equal. The same rule is written inline as a lambda in
        /// MakeResultCCMatrix.
        /// </summary>
        private int compare(Cabinet c1, Cabinet c2)
        {
            return c1.id - c2.id;
        }

        /// <summary>
        /// Writes one file per group, Group{GroupID}_ModuleCorrectionCC.txt, under the COLORI_PATH
        /// setting, creating the folder if needed. StreamWriter replaces any earlier file of that
        /// name. Every module row repeats the same first nine entries of CCMatrixResult, so that
        /// array must hold at least nine values.
        /// </summary>
        private static void MakeResultCCMatrix(ColorimeterPage.InputParameters param, MasterCabinet masterCabinet)
        {
            string strFolderPath = ColorExpertLED.Properties.Settings.Default.COLORI_PATH;
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            string strFileName = String.Format("Group{0}_ModuleCorrectionCC.txt", masterCabinet.GroupID);
            StreamWriter sw = new StreamWriter(Path.Combine(strFolderPath, strFileName));    // 결과 저장 CC 파일
            int[] matrix = param.CCMatrixResult;

            sw.WriteLine("<ModuleRGB>");

            // Cabinet ID 0 means every non-null cabinet in the layout, sorted by id. Example:
            // cabinets with ids 3 and 1 and two modules each give CabinetId=1, two rows,
            // CabinetId=3, two rows, then the closing tag.
            if (param.MDC_CainetID == 0)
            {
                List<Cabinet> cabinetList = masterCabinet.cabinetLayout.CabinetList.FindAll(cabinet => cabinet != null);
                cabinetList.Sort((c1, c2) => c1.id - c2.id);
                foreach (Cabinet cabinet in cabinetList)
                {
                    sw.WriteLine("CabinetId={0}", cabinet.id);
                    for (int moduleIdx = 0; moduleIdx < cabinet.ModuleCount; moduleIdx++)
                    {
                        sw.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", matrix[0], matrix[1], matrix[2],
                                                                                    matrix[3], matrix[4], matrix[5],
                                                                                    matrix[6], matrix[7], matrix[8]);
                    }
                }
                sw.WriteLine("</ModuleRGB>");
            }
            else
            {
                sw.WriteLine("CabinetId={0}", param.MDC_CainetID);
                // A nonzero cabinet ID writes one CabinetId line. Module number 0 then writes one
                // row per module of that cabinet, and any other number writes a ModuleNo line and
                // a single row.
                Cabinet cabinet = masterCabinet.cabinetLayout.getCabinetByID(param.MDC_CainetID);
                if (param.ModuleNo == 0)
                {
                    for (int moduleIdx = 0; moduleIdx < cabinet.ModuleCount; moduleIdx++)
                    {
                        sw.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", matrix[0], matrix[1], matrix[2],
                                                                                    matrix[3], matrix[4], matrix[5],
                                                                                    matrix[6], matrix[7], matrix[8]);
                    }
                    sw.WriteLine("</ModuleRGB>");
                }
                else
                {
                    sw.WriteLine("ModuleNo={0}", param.ModuleNo);
                    sw.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", matrix[0], matrix[1], matrix[2],
                                                                                matrix[3], matrix[4], matrix[5],
                                                                                matrix[6], matrix[7], matrix[8]);
                    sw.WriteLine("</ModuleRGB>");
                }
            }
            sw.Close();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            // Only sets CancellationPending. The worker sees it at its next CheckCancelRequest, so
            // the popup may stay open through a running sleep or measurement.
            backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Disposes the designer components only when called from Dispose rather than a finalizer,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer-created components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar;
        private ImageTextButton stopButton;
        private System.Windows.Forms.Label percentLabel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.stopButton = new ImageTextButton();
            this.percentLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("QuavilorOne 400", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(26, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Progress calibration...";
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(75, 228, 140);
            this.progressBar.Location = new System.Drawing.Point(26, 70);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(332, 2);
            this.progressBar.TabIndex = 1;
            // 
            // stopButton
            // 
            this.stopButton.ButtonText = "Stop";
            this.stopButton.Location = new System.Drawing.Point(290, 110);
            this.stopButton.Margin = new System.Windows.Forms.Padding(0);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(120, 28);
            this.stopButton.TabIndex = 2;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.Font = new System.Drawing.Font("QuavilorOne 400", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.percentLabel.Location = new System.Drawing.Point(384, 64);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(26, 17);
            this.percentLabel.TabIndex = 3;
            this.percentLabel.Text = "0%";
            // 
            // ColorCalibrationProgressPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 160);
            this.Controls.Add(this.percentLabel);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ColorCalibrationProgressPopup";
            this.Text = "ColorCalibrationProgress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

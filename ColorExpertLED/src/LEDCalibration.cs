/*
 * Calibrates the colour of one LED module by a closed loop. A correction is computed, sent to the
 * cabinet with SendModuleCC, left for a three-second pause, measured with the colorimeter and
 * checked again, for up to MaxIteration rounds per stage. Calibration balances white, optionally
 * maps each primary, and then sends the matrix CommonMatrix builds from both. luminanceCalibration
 * instead tunes one gain per primary, in the order blue, green, red. Every entry point has a
 * double and a float overload. One CalibrationAlgo per run holds the shared spotData, which
 * SetSpotData refreshes from the XYZ arrays after each measurement, while the ref parameters
 * collect readings and the final integer matrix.
 */
using System;
using System.Linq;
using System.ComponentModel; 
using ColorExpertLED.Quavilor;


using System.Xml.Serialization;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share nothing except what the caller
    /// passes in. Each public entry point builds its own CalibrationAlgo, so one module's run never
    /// reads spotData left behind by another.
    /// </summary>
    class LEDCalibration
    {
        /// <summary>
        /// Loads four measured XYZ triples into spotData and derives their xyY forms as x =
        /// X/(X+Y+Z) and y = Y/(X+Y+Z), keeping Y as luminance. For X=20, Y=30, Z=50 the sum is
        /// 100, which gives x=0.2, y=0.3 and Y=30. A triple that sums to zero yields NaN or
        /// infinity from the double division rather than an exception.
        /// </summary>
        public static void SetSpotData(double[] R_XYZ, double[] G_XYZ, double[] B_XYZ, double[] W_XYZ, ref CSpotData spotData)
        {
            // Only indexes 0 to 2 are read and written, so each input needs at least three entries
            // and spotData's arrays must already have three slots. Extra entries, such as those of
            // the five-element buffer in gamut mapping, are ignored.
            spotData.R_XYZ[0] = R_XYZ[0]; spotData.R_XYZ[1] = R_XYZ[1]; spotData.R_XYZ[2] = R_XYZ[2];
            spotData.G_XYZ[0] = G_XYZ[0]; spotData.G_XYZ[1] = G_XYZ[1]; spotData.G_XYZ[2] = G_XYZ[2];
            spotData.B_XYZ[0] = B_XYZ[0]; spotData.B_XYZ[1] = B_XYZ[1]; spotData.B_XYZ[2] = B_XYZ[2];
            spotData.W_XYZ[0] = W_XYZ[0]; spotData.W_XYZ[1] = W_XYZ[1]; spotData.W_XYZ[2] = W_XYZ[2];

            // The third xyY slot takes the measured Y itself, not a normalised value, so R_xyY[2]
            // equals R_XYZ[1]. Later code reads that slot as the measured luminance of each
            // colour.
            spotData.R_xyY[0] = R_XYZ[0] / (R_XYZ[0] + R_XYZ[1] + R_XYZ[2]); spotData.R_xyY[1] = R_XYZ[1] / (R_XYZ[0] + R_XYZ[1] + R_XYZ[2]); spotData.R_xyY[2] = R_XYZ[1];
            spotData.G_xyY[0] = G_XYZ[0] / (G_XYZ[0] + G_XYZ[1] + G_XYZ[2]); spotData.G_xyY[1] = G_XYZ[1] / (G_XYZ[0] + G_XYZ[1] + G_XYZ[2]); spotData.G_xyY[2] = G_XYZ[1];
            spotData.B_xyY[0] = B_XYZ[0] / (B_XYZ[0] + B_XYZ[1] + B_XYZ[2]); spotData.B_xyY[1] = B_XYZ[1] / (B_XYZ[0] + B_XYZ[1] + B_XYZ[2]); spotData.B_xyY[2] = B_XYZ[1];
            spotData.W_xyY[0] = W_XYZ[0] / (W_XYZ[0] + W_XYZ[1] + W_XYZ[2]); spotData.W_xyY[1] = W_XYZ[1] / (W_XYZ[0] + W_XYZ[1] + W_XYZ[2]); spotData.W_xyY[2] = W_XYZ[1];
        }
        /// <summary>
        /// Same copy and xyY derivation for float readings. The sums and quotients are computed in
        /// float before being stored, so x and y carry float precision. A zero sum again gives NaN
        /// or infinity, because float division does not throw.
        /// </summary>
        public static void SetSpotData(float[] R_XYZ, float[] G_XYZ, float[] B_XYZ, float[] W_XYZ, ref CSpotData spotData)
        {
            spotData.R_XYZ[0] = R_XYZ[0]; spotData.R_XYZ[1] = R_XYZ[1]; spotData.R_XYZ[2] = R_XYZ[2];
            spotData.G_XYZ[0] = G_XYZ[0]; spotData.G_XYZ[1] = G_XYZ[1]; spotData.G_XYZ[2] = G_XYZ[2];
            spotData.B_XYZ[0] = B_XYZ[0]; spotData.B_XYZ[1] = B_XYZ[1]; spotData.B_XYZ[2] = B_XYZ[2];
            spotData.W_XYZ[0] = W_XYZ[0]; spotData.W_XYZ[1] = W_XYZ[1]; spotData.W_XYZ[2] = W_XYZ[2];

            spotData.R_xyY[0] = R_XYZ[0] / (R_XYZ[0] + R_XYZ[1] + R_XYZ[2]); spotData.R_xyY[1] = R_XYZ[1] / (R_XYZ[0] + R_XYZ[1] + R_XYZ[2]); spotData.R_xyY[2] = R_XYZ[1];
            spotData.G_xyY[0] = G_XYZ[0] / (G_XYZ[0] + G_XYZ[1] + G_XYZ[2]); spotData.G_xyY[1] = G_XYZ[1] / (G_XYZ[0] + G_XYZ[1] + G_XYZ[2]); spotData.G_xyY[2] = G_XYZ[1];
            spotData.B_xyY[0] = B_XYZ[0] / (B_XYZ[0] + B_XYZ[1] + B_XYZ[2]); spotData.B_xyY[1] = B_XYZ[1] / (B_XYZ[0] + B_XYZ[1] + B_XYZ[2]); spotData.B_xyY[2] = B_XYZ[1];
            spotData.W_xyY[0] = W_XYZ[0] / (W_XYZ[0] + W_XYZ[1] + W_XYZ[2]); spotData.W_xyY[1] = W_XYZ[1] / (W_XYZ[0] + W_XYZ[1] + W_XYZ[2]); spotData.W_xyY[2] = W_XYZ[1];
        }

        /// <summary>
        /// Copies the seven white and RGB thresholds from the caller's input into a newly built
        /// CalibrationAlgo. Every entry point calls it right after construction and before any
        /// CheckThreshold call. MaxIteration and the other limits are not copied, because the loops
        /// in this class read them straight from parameters.
        /// </summary>
        private static void setCalibrationOption(ColorimeterPage.InputParameters parameters, CalibrationAlgo calibrationAlgo)
        {
            calibrationAlgo.White_LvRatio_TH = parameters.White_LvRatio_TH;
            calibrationAlgo.White_Lv_TH = parameters.White_Lv_TH;
            calibrationAlgo.White_Deltauv_TH = parameters.White_Deltauv_TH;
            calibrationAlgo.White_DeltaE_TH = parameters.White_DeltaE_TH;
            calibrationAlgo.RGB_LvRatio_TH = parameters.RGB_LvRatio_TH;
            calibrationAlgo.RGB_Deltauv_TH = parameters.RGB_Deltauv_TH;
            calibrationAlgo.RGB_DeltaE_TH = parameters.RGB_DeltaE_TH;

        }

        /// <summary>
        /// Runs white balance on one module, then optional gamut mapping, then sends the combined
        /// matrix to the cabinet. Measured XYZ arrives in the four arrays. W_XYZ and the primaries
        /// are handed to the colorimeter and read back by SetSpotData, so the arrays carry each new
        /// measurement into the next step. The parameters are both input and output: whiteResult,
        /// the colour results and CCMatrixResult can all be changed here. The method
        /// returns true on every path that reaches a return.
        /// </summary>
        public static bool Calibration(MasterCabinet   cabinet, 
                                            ref ColorimeterPage.InputParameters   parameters,       // input / output                                    
                                            double[] R_XYZ, double[] G_XYZ, double[] B_XYZ, double[] W_XYZ,
                                            ColorimeterDevice                       colorimeter,
                                            ColorCalibrationProgressPopup           parentPage)
        {
            // All progress goes through the popup's BackgroundWorker. The integers passed below
            // are step codes from 1 to 6, and several are reported many times, so they do not rise
            // steadily. ReportProgress throws InvalidOperationException if the worker does not
            // have WorkerReportsProgress set.
            BackgroundWorker            bgWorker            = parentPage.backgroundWorker;

            // A fresh CalibrationAlgo keeps this module's spotData and thresholds apart from any
            // other run. Everything below reads and writes calibrationAlgo.spotData by ref.
            CalibrationAlgo calibrationAlgo = new CalibrationAlgo();
            setCalibrationOption(parameters, calibrationAlgo);
            // spotData starts from the readings the caller took before this call. No new
            // measurement is made until the first white correction has been sent.
            SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);     


            // The white target arrives as chromaticity WHT_x, WHT_y plus luminance WHT_Lv. It is
            // packed into wTarget below in that order, which is the layout
            // Calibration_WhiteBalance and CheckThreshold receive.
            CIE tg_w = new CIE(); 
            tg_w.x = parameters.WHT_x; tg_w.y = parameters.WHT_y; tg_w.Y = parameters.WHT_Lv;
            Logger.WriteLine ("", new Object[]{});
            Logger.WriteLine ("[White Balance Calibration]", new Object[] {});
            Logger.WriteLine ("Target : White", new Object[] {});
            Logger.WriteLine (" (x, y) = ({0}, {1})", new Object[]{tg_w.x, tg_w.y});
            Logger.WriteLine (" Lv     = {0}", new Object[]{tg_w.Y});
            Logger.WriteLine ("", new Object[]{});

            double[] wTarget    = new double[3];

            wTarget[0]  = tg_w.x;
            wTarget[1]  = tg_w.y;
            wTarget[2]  = tg_w.Y;
        
            // Index 3 is the white slot; this class passes 0, 1 and 2 with the red, green and blue
            // targets. After this call, Done_W_Correction and the W_DeltaE, W_Deltauv, W_LvRatio
            // and W_LvDiff values logged below are read from spotData.
            calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);    
            // Code 1 marks the initial white check, and CheckCancelRequest runs before anything is
            // sent to the cabinet.
            bgWorker.ReportProgress(1);
            parentPage.CheckCancelRequest();



            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("Initial White Measuring Result", new Object[] { });
            Logger.WriteLine("Module No : {0}", new Object[] { parameters.ModuleNo });
            Logger.WriteLine("W Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.W_DeltaE});
            Logger.WriteLine("W Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.W_Deltauv });
            Logger.WriteLine("W Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvRatio });
            Logger.WriteLine("W Lv Diff  = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvDiff });
            if (calibrationAlgo.spotData.Done_W_Correction) { Logger.WriteLine("W Ctriteria : Pass", new Object[] { }); }
            else { Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
            Logger.WriteLine("", new Object[] { });      


            // A white that already passes ends the run here. No matrix is sent, gamut mapping is
            // skipped and MakeResultCCMatrix is not called, so parameters.CCMatrixResult and
            // whiteResult keep what the caller had. Progress from this call stops at code 1.
            if (calibrationAlgo.spotData.Done_W_Correction)    return true;


            Logger.WriteLine("Call Calibration_WhiteBalance : tg_w [{0}] [{1}] [{2}] ", new object[] { wTarget[0], wTarget[1], wTarget[2] });
            // Step 0 is the first white-balance pass, computed from the initial reading; the loop
            // below continues from step 1. The nine lines logged next show spotData.WBCCMatrix as
            // it stands after this call, printed as [row][column].
            calibrationAlgo.Calibration_WhiteBalance(ref calibrationAlgo.spotData, wTarget, 0);
            Logger.WriteLine("Call Calibration_WhiteBalance Result : ", new object[] { });
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Logger.WriteLine("[{0}][{1}] : {2:F3}    ", new object[] { i, j, calibrationAlgo.spotData.WBCCMatrix[i, j] });
                }
            }
            Logger.WriteLine("", new object[] { });


                                    
            // Sends the white correction held in spotData to the cabinet and module chosen by
            // MDC_CainetID and ModuleNo.
            cabinet.SendModuleCC(   parameters.MDC_CainetID,
                                    parameters.ModuleNo, 
                                    calibrationAlgo.spotData, COLOR.WHITE);

            // Blocks the calling thread for 3000 ms after every send, before the next measurement
            // or send. Without gamut mapping and with MaxIteration 5, a run that never passes
            // sleeps 3 s here, 5 × 3 s in the loop and 3 s after the final send, 21 s in all.
            System.Threading.Thread.Sleep(3000);

            MeasureResult WMeasurement  = colorimeter.DoMeasurement(W_XYZ);

            // The caller sees each new white reading through parameters.whiteResult. clone is
            // called on the existing object, so whiteResult must already be set when the run
            // starts.
            parameters.whiteResult.clone(WMeasurement);

            Logger.WriteLine("", new Object[] { });


            parentPage.CheckCancelRequest();
            bgWorker.ReportProgress(2);


            // Rebuilds spotData from all four arrays. R_XYZ, G_XYZ and B_XYZ have not changed
            // since the start, so only the white entries and their xyY actually move.
            SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);   
            // Repeats the white check on the new reading. Its Done_W_Correction decides whether
            // the loop below runs at all.
            calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);                                           
            Logger.WriteLine("1st Correction Result", new Object[] {});
            Logger.TraceColor(calibrationAlgo.spotData, COLOR.WHITE);
            Logger.WriteLine("W Delta E = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_DeltaE});
            Logger.WriteLine("W Delta uv = {0:F4}",  new Object[]{ calibrationAlgo.spotData.W_Deltauv});
            Logger.WriteLine("W Lv Ratio = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_LvRatio});
            Logger.WriteLine("W Lv Diff  = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_LvDiff});
            if(calibrationAlgo.spotData.Done_W_Correction)  { Logger.WriteLine("W Ctriteria : Pass", new Object[] {}); }
            else {Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
            Logger.WriteLine("", new Object[] { });      



            parentPage.CheckCancelRequest();


            // Code 3 is reported once here, then MaxIteration more times through the loop and the
            // padding below, however the loop ends.
            bgWorker.ReportProgress(3);

            int iter = 0;
            // iter is declared outside the loop so that its value after a break can size the
            // progress padding that follows. A white that already passes after the first
            // correction skips the loop; the padding then makes up all its progress steps, and
            // MaxIteration stays as the caller gave it for gamut mapping and later modules.
            for (; iter < parameters.MaxIteration && !calibrationAlgo.spotData.Done_W_Correction; iter++)
            {
                // Checked at the start of every round, before the next white matrix is computed
                // and sent.
                parentPage.CheckCancelRequest();
                       
                Logger.WriteLine("Call Calibration_WhiteBalance : tg_w [{0}] [{1}] [{2}] ", new object[] { wTarget[0], wTarget[1], wTarget[2] });
                // iter+1 continues the step count after the 0 used above. With MaxIteration 3 the
                // loop calls steps 1, 2 and 3 at most.
                calibrationAlgo.Calibration_WhiteBalance(ref calibrationAlgo.spotData, wTarget, iter+1);
                Logger.WriteLine("Call Calibration_WhiteBalance Result : ", new object[] { });
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        Logger.WriteLine("[{0}][{1}] : {2:F3}    ", new object[] { i, j, calibrationAlgo.spotData.WBCCMatrix[i, j] });
                    }
                }
                Logger.WriteLine("", new Object[] { });

                cabinet.SendModuleCC(   parameters.MDC_CainetID, 
                                        parameters.ModuleNo, 
                                        calibrationAlgo.spotData, 
                                        COLOR.WHITE);

                System.Threading.Thread.Sleep(3000);


                // Overwrites W_XYZ with the new reading, which SetSpotData copies into spotData a
                // few lines below.
                WMeasurement            = colorimeter.DoMeasurement(W_XYZ);
                
                parameters.whiteResult.clone(WMeasurement);
 

                SetSpotData             (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);                                 
                // The label is iter+2 because the first correction was logged as the 1st: iter 0
                // prints 2 and iter 1 prints 3.
                Logger.WriteLine("{0} Correction Result", new Object[] {iter+2});
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.WHITE);
                Logger.WriteLine("W Delta E = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_DeltaE});
                Logger.WriteLine("W Delta uv = {0:F4}",  new Object[]{ calibrationAlgo.spotData.W_Deltauv});
                Logger.WriteLine("W Lv Ratio = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_LvRatio});
                Logger.WriteLine("W Lv Diff  = {0:F3}",  new Object[]{ calibrationAlgo.spotData.W_LvDiff});
                if(calibrationAlgo.spotData.Done_W_Correction)  { Logger.WriteLine("W Ctriteria : Pass", new Object[] {}); }
                else {Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
                 Logger.WriteLine("", new Object[] { });

                // A passing round breaks before the ReportProgress below, so the padding loop
                // supplies that round's code 3 instead.
                if(calibrationAlgo.spotData.Done_W_Correction)
                    break;

                bgWorker.ReportProgress(3);
            }
            //ProgressBar 조정
            for (int rest = 0; rest < (parameters.MaxIteration - iter); rest++)
            {
                // Together, the loop and this padding report code 3 exactly MaxIteration times.
                // With MaxIteration 5 and a pass at iter 2, rounds 0 and 1 reported once each and
                // this adds 3. If no round passes, iter equals MaxIteration and this adds nothing.
                // A MaxIteration of zero or less reports nothing here.
                bgWorker.ReportProgress(3);
            }


            // Code 4 marks the end of white balance whether the loop passed or ran out of rounds.
            // A white that never passes still goes on to gamut mapping and the final send.
            bgWorker.ReportProgress(4);


            // GamutMapping works on the same calibrationAlgo, so whatever it leaves in
            // spotData.PrimaryColorCCMatrix is what gets combined below. It also updates the red,
            // green and blue results in parameters.
            if (parameters.EnableGamutMapping)
            {
                GamutMapping(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, colorimeter, cabinet, parentPage);
            }
            else
            {
                // Without gamut mapping, the primary matrix is set to the 3×3 identity, with ones
                // on the diagonal and zeros elsewhere. Each line sets one column across the three
                // rows.
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 0] = 1;         calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 0] = 0;         calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 0] = 0;
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 1] = 0;         calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 1] = 1;         calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 1] = 0;         
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 2] = 0;         calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 2] = 0;         calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 2] = 1;
            }

            // Local 3×3 copies of the white-balance and primary matrices are what CommonMatrix
            // receives. output starts as all zeros and is read back after the call.
            double[,] wbMatrix          = new double[3, 3];
            double[,] primaryMatrix     = new double[3, 3];
            double[,] output            = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    wbMatrix[i, j]      = calibrationAlgo.spotData.WBCCMatrix[i, j];
                    primaryMatrix[i, j] = calibrationAlgo.spotData.PrimaryColorCCMatrix[i, j];
                }
            }

            // Code 5 and a cancel check come after both matrices are settled and before anything
            // is combined or sent.
            bgWorker.ReportProgress(5);
            parentPage.CheckCancelRequest();


            // CommonMatrix fills output from the two inputs. That result, copied into
            // spotData.CCMatrix next, is the matrix that the final send and MakeResultCCMatrix
            // use.
            calibrationAlgo.CommonMatrix(wbMatrix, primaryMatrix, output);

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    calibrationAlgo.spotData.CCMatrix[i, j]    = output[i, j];
                }
            }


            // The combined matrix goes out with COLOR.NONE, the only send in this method not tied
            // to a single colour. It is followed by the same 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            System.Threading.Thread.Sleep(3000);

            parentPage.CheckCancelRequest();
            // Writes the integer form of CCMatrix into parameters.CCMatrixResult. This is reached
            // only when white did not pass at the first check.
            MakeResultCCMatrix(calibrationAlgo.spotData, ref parameters);

            // Code 6 is the last progress step of a full white-balance run.
            bgWorker.ReportProgress(6);

            return true;
        }

        /// <summary>
        /// Follows the double overload step for step, but uses the float forms of SetSpotData and
        /// GamutMapping, so the xyY values are computed in float. The white target, thresholds and
        /// matrices stay double. A change to the flow, the progress codes or the early return in
        /// one overload has to be repeated in the other to keep them matching.
        /// </summary>
        public static bool Calibration(MasterCabinet cabinet,
                                            ref ColorimeterPage.InputParameters parameters,       // input / output                                    
                                            float[] R_XYZ, float[] G_XYZ, float[] B_XYZ, float[] W_XYZ,
                                            ColorimeterDevice colorimeter,
                                            ColorCalibrationProgressPopup parentPage)
        {
            BackgroundWorker bgWorker = parentPage.backgroundWorker;

            // A new CalibrationAlgo per call, as in the double version. The float arrays reach
            // spotData through the float SetSpotData.
            CalibrationAlgo calibrationAlgo = new CalibrationAlgo();
            setCalibrationOption(parameters, calibrationAlgo);
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);


            CIE tg_w = new CIE();
            tg_w.x = parameters.WHT_x; tg_w.y = parameters.WHT_y; tg_w.Y = parameters.WHT_Lv;
            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[White Balance Calibration]", new Object[] { });
            Logger.WriteLine("Target : White", new Object[] { });
            Logger.WriteLine(" (x, y) = ({0}, {1})", new Object[] { tg_w.x, tg_w.y });
            Logger.WriteLine(" Lv     = {0}", new Object[] { tg_w.Y });
            Logger.WriteLine("", new Object[] { });

            // wTarget is double here too, so Calibration_WhiteBalance and CheckThreshold get the
            // same target type from both overloads.
            double[] wTarget    = new double[3];

            wTarget[0] = tg_w.x;
            wTarget[1] = tg_w.y;
            wTarget[2] = tg_w.Y;

            calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);
            bgWorker.ReportProgress(1);
            parentPage.CheckCancelRequest();



            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("Initial White Measuring Result", new Object[] { });
            Logger.WriteLine("Module No : {0}", new Object[] { parameters.ModuleNo });
            Logger.WriteLine("W Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.W_DeltaE });
            Logger.WriteLine("W Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.W_Deltauv });
            Logger.WriteLine("W Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvRatio });
            Logger.WriteLine("W Lv Diff  = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvDiff });
            if (calibrationAlgo.spotData.Done_W_Correction) { Logger.WriteLine("W Ctriteria : Pass", new Object[] { }); }
            else { Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
            Logger.WriteLine("", new Object[] { });


            // Early exit when the first white check passes: nothing is sent, CCMatrixResult is not
            // written and progress stays at code 1.
            if (calibrationAlgo.spotData.Done_W_Correction) return true;


            Logger.WriteLine("Call Calibration_WhiteBalance : tg_w [{0}] [{1}] [{2}] ", new object[] { wTarget[0], wTarget[1], wTarget[2] });
            // Step 0 is computed from the initial float readings; the loop continues at step 1.
            calibrationAlgo.Calibration_WhiteBalance(ref calibrationAlgo.spotData, wTarget, 0);
            Logger.WriteLine("Call Calibration_WhiteBalance Result : ", new object[] { });
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Logger.WriteLine("[{0}][{1}] : {2:F3}    ", new object[] { i, j, calibrationAlgo.spotData.WBCCMatrix[i, j] });
                }
            }
            Logger.WriteLine("", new object[] { });



            cabinet.SendModuleCC(parameters.MDC_CainetID,
                                    parameters.ModuleNo,
                                    calibrationAlgo.spotData, COLOR.WHITE);

            System.Threading.Thread.Sleep(3000);

            // The colorimeter writes the new white reading into the float W_XYZ array, which
            // SetSpotData reads back after the pause.
            MeasureResult WMeasurement = colorimeter.DoMeasurement(W_XYZ);

            parameters.whiteResult.clone(WMeasurement);

            Logger.WriteLine("", new Object[] { });

            parentPage.CheckCancelRequest();
            bgWorker.ReportProgress(2);


            // Recomputes spotData from the arrays; only W_XYZ has changed since the last call.
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
            calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);
            Logger.WriteLine("1st Correction Result", new Object[] { });
            Logger.TraceColor(calibrationAlgo.spotData, COLOR.WHITE);
            Logger.WriteLine("W Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.W_DeltaE });
            Logger.WriteLine("W Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.W_Deltauv });
            Logger.WriteLine("W Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvRatio });
            Logger.WriteLine("W Lv Diff  = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvDiff });
            if (calibrationAlgo.spotData.Done_W_Correction) { Logger.WriteLine("W Ctriteria : Pass", new Object[] { }); }
            else { Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
            Logger.WriteLine("", new Object[] { });



            parentPage.CheckCancelRequest();


            bgWorker.ReportProgress(3);

            int iter = 0;
            // As in the double overload, a white that already passes skips the loop and keeps
            // MaxIteration.
            for (; iter < parameters.MaxIteration && !calibrationAlgo.spotData.Done_W_Correction; iter++)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("Call Calibration_WhiteBalance : tg_w [{0}] [{1}] [{2}] ", new object[] { wTarget[0], wTarget[1], wTarget[2] });
                // Steps 1 to MaxIteration follow the step 0 above.
                calibrationAlgo.Calibration_WhiteBalance(ref calibrationAlgo.spotData, wTarget, iter + 1);
                Logger.WriteLine("Call Calibration_WhiteBalance Result : ", new object[] { });
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        Logger.WriteLine("[{0}][{1}] : {2:F3}    ", new object[] { i, j, calibrationAlgo.spotData.WBCCMatrix[i, j] });
                    }
                }
                Logger.WriteLine("", new Object[] { });

                cabinet.SendModuleCC(parameters.MDC_CainetID,
                                        parameters.ModuleNo,
                                        calibrationAlgo.spotData,
                                        COLOR.WHITE);

                System.Threading.Thread.Sleep(3000);


                WMeasurement = colorimeter.DoMeasurement(W_XYZ);

                parameters.whiteResult.clone(WMeasurement);


                SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, wTarget, 3);
                Logger.WriteLine("{0} Correction Result", new Object[] { iter + 2 });
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.WHITE);
                Logger.WriteLine("W Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.W_DeltaE });
                Logger.WriteLine("W Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.W_Deltauv });
                Logger.WriteLine("W Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvRatio });
                Logger.WriteLine("W Lv Diff  = {0:F3}", new Object[] { calibrationAlgo.spotData.W_LvDiff });
                if (calibrationAlgo.spotData.Done_W_Correction) { Logger.WriteLine("W Ctriteria : Pass", new Object[] { }); }
                else { Logger.WriteLine("W Ctriteria : Fail", new Object[] { }); }
                Logger.WriteLine("", new Object[] { });

                // The break skips this round's ReportProgress, and the padding below supplies it.
                if (calibrationAlgo.spotData.Done_W_Correction)
                    break;

                bgWorker.ReportProgress(3);
            }
            //ProgressBar 조정
            for (int rest = 0; rest < (parameters.MaxIteration - iter); rest++)
            {
                // As in the double version, the loop and this padding report code 3 exactly
                // MaxIteration times. With MaxIteration 4 that is 4 and 0 when every round fails,
                // or 1 and 3 when round iter 1 passes.
                bgWorker.ReportProgress(3);
            }

            bgWorker.ReportProgress(4);


            if (parameters.EnableGamutMapping)
            {
                // Float GamutMapping, working on the same calibrationAlgo and the float arrays.
                GamutMapping(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, colorimeter, cabinet, parentPage);
            }
            else
            {
                // Identity primary matrix when gamut mapping is off.
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 0] = 1; calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 0] = 0; calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 0] = 0;
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 1] = 0; calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 1] = 1; calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 1] = 0;
                calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 2] = 0; calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 2] = 0; calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 2] = 1;
            }

            double[,] wbMatrix = new double[3, 3];
            double[,] primaryMatrix = new double[3, 3];
            double[,] output = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    wbMatrix[i, j] = calibrationAlgo.spotData.WBCCMatrix[i, j];
                    primaryMatrix[i, j] = calibrationAlgo.spotData.PrimaryColorCCMatrix[i, j];
                }
            }

            bgWorker.ReportProgress(5);
            parentPage.CheckCancelRequest();


            // Combines the white-balance and primary matrices into output, which is copied into
            // CCMatrix below.
            calibrationAlgo.CommonMatrix(wbMatrix, primaryMatrix, output);

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    calibrationAlgo.spotData.CCMatrix[i, j] = output[i, j];
                }
            }


            // Final send of the combined matrix, followed by a 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            System.Threading.Thread.Sleep(3000);

            parentPage.CheckCancelRequest();
            // Writes the integer result into parameters.CCMatrixResult.
            MakeResultCCMatrix(calibrationAlgo.spotData, ref parameters);

            bgWorker.ReportProgress(6);
            return true;
        }

        /// <summary>
        /// Prepares the three primary targets and the reference white, and logs how far the current
        /// red, green and blue readings sit from them. It then runs GamutMapping_COLOR for red,
        /// green and blue in that order, all on the shared calibrationAlgo. Before each colour,
        /// SendModuleCC is called with the constant 16383 and that colour, followed by a 3 s pause.
        /// Each colour therefore finishes its own loop before the next colour starts.
        /// </summary>
        private static void GamutMapping(CalibrationAlgo       calibrationAlgo,
                                                ref ColorimeterPage.InputParameters parameters,       // input / output
                                                double[] R_XYZ, double[] G_XYZ, double[] B_XYZ, double[] W_XYZ,
                                                ColorimeterDevice       colorimeter,
                                                MasterCabinet           cabinet,
                                                ColorCalibrationProgressPopup           parentPage)
        {
            // The same worker is passed to each GamutMapping_COLOR call, which reports its own
            // codes 1 to 3.
            BackgroundWorker bgWorker = parentPage.backgroundWorker;

            CIE tg_w = new CIE();
            CIE tg_r = new CIE();
            CIE tg_g = new CIE();
            CIE tg_b = new CIE();

            tg_w.x = parameters.WHT_x; tg_w.y = parameters.WHT_y; tg_w.Y = parameters.WHT_Lv;
            // Primary targets start with Y = 1, and only x and y come from parameters. rTarget,
            // gTarget and bTarget are built before tg_r.Y and the others are replaced by measured
            // luminance, so the arrays passed on keep 1 as their third entry.
            tg_r.x = parameters.RED_x; tg_r.y = parameters.RED_y; tg_r.Y = 1;
            tg_g.x = parameters.GRN_x; tg_g.y = parameters.GRN_y; tg_g.Y = 1;
            tg_b.x = parameters.BLU_x; tg_b.y = parameters.BLU_y; tg_b.Y = 1;

            // The reference white in XYZ comes from the target xyY as X = x / y × Y and Z = (1 − x
            // − y) / y × Y. With x = 0.3, y = 0.3 and Y = 150 this gives X = 150, Y = 150 and Z =
            // 200. Every Calc_DeltaE call for the three colours uses it. A target y of 0 makes
            // these values infinite or NaN.
            CIE RefW = new CIE();
            RefW.X = tg_w.x / tg_w.y * tg_w.Y;
            RefW.Y = tg_w.Y;
            RefW.Z = (1 - tg_w.x - tg_w.y) / tg_w.y * tg_w.Y;

            // New double arrays take the values at this moment, so the later changes to tg_r, tg_g
            // and tg_b do not reach them.
            double[] rTarget = new double[] { tg_r.x, tg_r.y, tg_r.Y };
            double[] gTarget = new double[] { tg_g.x, tg_g.y, tg_g.Y };
            double[] bTarget = new double[] { tg_b.x, tg_b.y, tg_b.Y };

            CIE R_Measured = new CIE();
            CIE G_Measured = new CIE();
            CIE B_Measured = new CIE();

            // The red target is converted to XYZ at the measured red luminance. The measured and
            // target XYZ passed to Calc_DeltaE therefore share the same Y and differ only in
            // chromaticity.
            R_Measured.X = calibrationAlgo.spotData.R_XYZ[0]; R_Measured.Y = calibrationAlgo.spotData.R_XYZ[1]; R_Measured.Z = calibrationAlgo.spotData.R_XYZ[2];
            tg_r.X = tg_r.x / tg_r.y * R_Measured.Y;
            tg_r.Y = R_Measured.Y;
            tg_r.Z = (1 - tg_r.x - tg_r.y) / tg_r.y * R_Measured.Y;
            calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref R_Measured, ref tg_r, ref RefW);
            // Delta uv compares the measured red x, y from R_xyY with the target x, y; luminance
            // is not among its arguments.
            calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.R_xyY[0], calibrationAlgo.spotData.R_xyY[1], tg_r.x, tg_r.y);
            calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], tg_r.Y);

            G_Measured.X = calibrationAlgo.spotData.G_XYZ[0]; G_Measured.Y = calibrationAlgo.spotData.G_XYZ[1]; G_Measured.Z = calibrationAlgo.spotData.G_XYZ[2];
            tg_g.X = tg_g.x / tg_g.y * G_Measured.Y;
            tg_g.Y = G_Measured.Y;
            tg_g.Z = (1 - tg_g.x - tg_g.y) / tg_g.y * G_Measured.Y;
            calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref G_Measured, ref tg_g, ref RefW);
            calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.G_xyY[0], calibrationAlgo.spotData.G_xyY[1], tg_g.x, tg_g.y);
            calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], tg_g.Y);

            B_Measured.X = calibrationAlgo.spotData.B_XYZ[0]; B_Measured.Y = calibrationAlgo.spotData.B_XYZ[1]; B_Measured.Z = calibrationAlgo.spotData.B_XYZ[2];
            tg_b.X = tg_b.x / tg_b.y * B_Measured.Y;
            tg_b.Y = B_Measured.Y;
            tg_b.Z = (1 - tg_b.x - tg_b.y) / tg_b.y * B_Measured.Y;
            calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref B_Measured, ref tg_b, ref RefW);
            calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.B_xyY[0], calibrationAlgo.spotData.B_xyY[1], tg_b.x, tg_b.y);
            calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], tg_b.Y);

            // These figures are only logged. GamutMapping_COLOR recomputes each colour's Delta E,
            // Delta uv and Lv ratio against a different target luminance.
            Logger.WriteLine("Initial RGB Measuring Result", new Object[] { });
            Logger.WriteLine("Red Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.R_xyY[2], calibrationAlgo.spotData.R_xyY[0], calibrationAlgo.spotData.R_xyY[1] });
            Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE });
            Logger.WriteLine("R Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv });
            Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio });
            Logger.WriteLine("Grn Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.G_xyY[2], calibrationAlgo.spotData.G_xyY[0], calibrationAlgo.spotData.G_xyY[1] });
            Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE });
            Logger.WriteLine("G Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv });
            Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio });
            Logger.WriteLine("Blu Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.B_xyY[2], calibrationAlgo.spotData.B_xyY[0], calibrationAlgo.spotData.B_xyY[1] });
            Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE });
            Logger.WriteLine("B Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv });
            Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio });
            Logger.WriteLine("", new Object[] { });

            // 16383 is the same full-scale figure that MakeResultCCMatrix scales and clamps to.
            // Here it is sent with COLOR.RED before red's mapping, and the pause gives the module
            // 3 s before red's first correction.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.RED);
            System.Threading.Thread.Sleep(3000);
            // Red runs first. GamutMapping_COLOR rebuilds spotData from the arrays at its end,
            // unless red passes at its first check; in that case spotData still holds the new red
            // reading when green starts.
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.RED, parentPage, bgWorker);
            parentPage.CheckCancelRequest();

            // Green comes second, prepared the same way as red.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.GREEN, parentPage, bgWorker);
            parentPage.CheckCancelRequest();

            // Blue comes last. After its call, the run returns to Calibration to combine the
            // matrices.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.BLUE, parentPage, bgWorker);
            parentPage.CheckCancelRequest();
        }

        /// <summary>
        /// Float counterpart of the double GamutMapping, with the same targets, reference white and
        /// log. The float arrays are passed on to the float GamutMapping_COLOR.
        /// </summary>
        private static void GamutMapping(CalibrationAlgo       calibrationAlgo,
                                            ref ColorimeterPage.InputParameters parameters,       // input / output 
                                            float[] R_XYZ, float[] G_XYZ, float[] B_XYZ, float[] W_XYZ,
                                            ColorimeterDevice colorimeter,
                                            MasterCabinet cabinet,
                                            ColorCalibrationProgressPopup           parentPage)
        {
            BackgroundWorker bgWorker = parentPage.backgroundWorker;

            CIE tg_w = new CIE();
            CIE tg_r = new CIE();
            CIE tg_g = new CIE();
            CIE tg_b = new CIE();

            tg_w.x = parameters.WHT_x; tg_w.y = parameters.WHT_y; tg_w.Y = parameters.WHT_Lv;
            tg_r.x = parameters.RED_x; tg_r.y = parameters.RED_y; tg_r.Y = 1;
            tg_g.x = parameters.GRN_x; tg_g.y = parameters.GRN_y; tg_g.Y = 1;
            tg_b.x = parameters.BLU_x; tg_b.y = parameters.BLU_y; tg_b.Y = 1;

            CIE RefW = new CIE();
            // The reference white is computed in double from the double targets, exactly as in the
            // double overload.
            RefW.X = tg_w.x / tg_w.y * tg_w.Y;
            RefW.Y = tg_w.Y;
            RefW.Z = (1 - tg_w.x - tg_w.y) / tg_w.y * tg_w.Y;

            double[] rTarget = new double[] { tg_r.x, tg_r.y, tg_r.Y };
            double[] gTarget = new double[] { tg_g.x, tg_g.y, tg_g.Y };
            double[] bTarget = new double[] { tg_b.x, tg_b.y, tg_b.Y };

            CIE R_Measured = new CIE();
            CIE G_Measured = new CIE();
            CIE B_Measured = new CIE();

            R_Measured.X = calibrationAlgo.spotData.R_XYZ[0]; R_Measured.Y = calibrationAlgo.spotData.R_XYZ[1]; R_Measured.Z = calibrationAlgo.spotData.R_XYZ[2];
            // As in the double version, the red target XYZ takes the measured red luminance from
            // spotData.
            tg_r.X = tg_r.x / tg_r.y * R_Measured.Y;
            tg_r.Y = R_Measured.Y;
            tg_r.Z = (1 - tg_r.x - tg_r.y) / tg_r.y * R_Measured.Y;
            calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref R_Measured, ref tg_r, ref RefW);
            calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.R_xyY[0], calibrationAlgo.spotData.R_xyY[1], tg_r.x, tg_r.y);
            calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], tg_r.Y);

            G_Measured.X = calibrationAlgo.spotData.G_XYZ[0]; G_Measured.Y = calibrationAlgo.spotData.G_XYZ[1]; G_Measured.Z = calibrationAlgo.spotData.G_XYZ[2];
            tg_g.X = tg_g.x / tg_g.y * G_Measured.Y;
            tg_g.Y = G_Measured.Y;
            tg_g.Z = (1 - tg_g.x - tg_g.y) / tg_g.y * G_Measured.Y;
            calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref G_Measured, ref tg_g, ref RefW);
            calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.G_xyY[0], calibrationAlgo.spotData.G_xyY[1], tg_g.x, tg_g.y);
            calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], tg_g.Y);

            B_Measured.X = calibrationAlgo.spotData.B_XYZ[0]; B_Measured.Y = calibrationAlgo.spotData.B_XYZ[1]; B_Measured.Z = calibrationAlgo.spotData.B_XYZ[2];
            tg_b.X = tg_b.x / tg_b.y * B_Measured.Y;
            tg_b.Y = B_Measured.Y;
            tg_b.Z = (1 - tg_b.x - tg_b.y) / tg_b.y * B_Measured.Y;
            calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref B_Measured, ref tg_b, ref RefW);
            calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv(calibrationAlgo.spotData.B_xyY[0], calibrationAlgo.spotData.B_xyY[1], tg_b.x, tg_b.y);
            calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], tg_b.Y);

            Logger.WriteLine("Initial RGB Measuring Result", new Object[] { });
            Logger.WriteLine("Red Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.R_xyY[2], calibrationAlgo.spotData.R_xyY[0], calibrationAlgo.spotData.R_xyY[1] });
            Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE });
            Logger.WriteLine("R Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv });
            Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio });
            Logger.WriteLine("Grn Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.G_xyY[2], calibrationAlgo.spotData.G_xyY[0], calibrationAlgo.spotData.G_xyY[1] });
            Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE });
            Logger.WriteLine("G Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv });
            Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio });
            Logger.WriteLine("Blu Lv, (x,y) : {0:F2} , ({1:F4}, {2:F4})", new Object[] { calibrationAlgo.spotData.B_xyY[2], calibrationAlgo.spotData.B_xyY[0], calibrationAlgo.spotData.B_xyY[1] });
            Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE });
            Logger.WriteLine("B Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv });
            Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio });
            Logger.WriteLine("", new Object[] { });

            // Same per-colour order, red, green and blue, each preceded by the 16383 call and a 3
            // s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.RED);
            System.Threading.Thread.Sleep(3000);
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.RED, parentPage, bgWorker);
            parentPage.CheckCancelRequest();

            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.GREEN, parentPage, bgWorker);
            parentPage.CheckCancelRequest();

            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);
            GamutMapping_COLOR(calibrationAlgo, ref parameters, R_XYZ, G_XYZ, B_XYZ, W_XYZ, rTarget, gTarget, bTarget, colorimeter, RefW, cabinet, COLOR.BLUE, parentPage, bgWorker);
            parentPage.CheckCancelRequest();
        }

        /// <summary>
        /// Runs the closed loop for one primary. It computes step 0 of Calibration_GamutMapping,
        /// sends it, measures into colorData and scores the reading against the target. It then
        /// takes up to MaxIteration further steps until CheckThreshold sets that colour's Done
        /// flag. Progress always totals MaxIteration + 2 reports: on an early pass, one 1 followed
        /// by MaxIteration + 1 more 1s; otherwise 1, 2 and MaxIteration 3s. With MaxIteration 3,
        /// both paths make 5 reports.
        /// </summary>
        private static void GamutMapping_COLOR(CalibrationAlgo       calibrationAlgo, 
                                                ref ColorimeterPage.InputParameters parameters,       // input / output           
                                                double[] R_XYZ, double[] G_XYZ, double[] B_XYZ, double[] W_XYZ,
                                                double[] tg_r, double[] tg_g, double[] tg_b,
                                                ColorimeterDevice       colorimeter, 
                                                CIE                     RefW, 
                                                MasterCabinet           cabinet,
                                                COLOR                   color,
                                                ColorCalibrationProgressPopup           parentPage,
                                                BackgroundWorker        backgroundWorker)
        {

            // DoMeasurement writes into this buffer, and SetSpotData reads only its first three
            // entries as X, Y, Z.
            double[]                   colorData = new double[5];  //fullScreenPage에 사용하기 위해 5개.
            int                             iteration = 0;

            // X holds the measured XYZ of the active colour and Target holds its goal. Target.x
            // and Target.y stay fixed for the whole call, while Target's XYZ is recomputed after
            // each reading.
            CIE                             X = new CIE();
            CIE                             Target = new CIE();

            String                          curColor = "";

            // Only RED, GREEN and BLUE are handled, and the callers here pass nothing else.
            // Target.Y takes the third target entry, which is 1 from GamutMapping, and is replaced
            // by the colour's Theoretical_TW[1] before any comparison.
            switch (color)
            {
                case COLOR.RED:   curColor = "Red";     Target.x = tg_r[0];        Target.y = tg_r[1];        Target.Y = tg_r[2]; break;
                case COLOR.GREEN: curColor = "Green";   Target.x = tg_g[0];        Target.y = tg_g[1];        Target.Y = tg_g[2]; break;
                case COLOR.BLUE:  curColor = "Blue";    Target.x = tg_b[0];        Target.y = tg_b[1];        Target.Y = tg_b[2]; break;
            }


            // Step 0 computes the first gamut matrix from the initial measurements. Later steps
            // pass iteration+1.
            calibrationAlgo.Calibration_GamutMapping(ref calibrationAlgo.spotData, tg_r, tg_g, tg_b, 0, (int)color);

            // Sends this colour's step-0 correction, taken from spotData.
            cabinet.SendModuleCC        (parameters.MDC_CainetID, 
                                        parameters.ModuleNo, 
                                        calibrationAlgo.spotData, 
                                        color);

            System.Threading.Thread.Sleep(3000);

            // Code 1 is the first of this colour's reports.
            backgroundWorker.ReportProgress(1);


            parentPage.CheckCancelRequest();



            Logger.WriteLine("Measuring...({0})", new Object[] { curColor });

            // The reading goes into colorData, not into R_XYZ, G_XYZ or B_XYZ. The caller's arrays
            // therefore keep the readings taken before mapping throughout.
            MeasureResult   measured = colorimeter.DoMeasurement(colorData);

            Logger.WriteLine("", new Object[] { });


            switch (color)
            {
                case COLOR.RED: parameters.redResult.clone(measured);

                                // colorData fills the red slot while green, blue and white come
                                // from their original arrays. spotData now pairs the new red
                                // reading with the older readings of the other colours.
                                SetSpotData(colorData, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);     
                                X.X = calibrationAlgo.spotData.R_XYZ[0]; X.Y = calibrationAlgo.spotData.R_XYZ[1]; X.Z = calibrationAlgo.spotData.R_XYZ[2];
                                // Target luminance is R_Theoretical_TW[1], not the measured Y.
                                // With target x = 0.6, y = 0.3 and R_Theoretical_TW[1] = 30,
                                // Target becomes X = 60, Y = 30, Z = 10. The Lv ratio below then
                                // compares the measured R_xyY[2] with that 30.
                                Target.X = Target.x / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];
                                Target.Y = calibrationAlgo.spotData.R_Theoretical_TW[1];
                                Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];

                                calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.R_xyY[0]), (calibrationAlgo.spotData.R_xyY[1]), Target.x, Target.y);
                                calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], Target.Y);

                                Logger.WriteLine("1st Correction Result : Red", new Object[]{});
                                Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE } );
                                Logger.WriteLine("R Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv } );
                                Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio } );
                                Logger.WriteLine("", new Object[] { });


                                // Index 0 is red. CheckThreshold updates Done_R_Correction, which
                                // is read next.
                                calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_r, 0);

                                // A pass on the first reading pads MaxIteration + 1 reports of
                                // code 1 and returns. That skips the closing SetSpotData, so
                                // spotData keeps the new red reading for the colours that follow.
                                if (calibrationAlgo.spotData.Done_R_Correction)
                                {
                                    for (int iter = 0; iter < (parameters.MaxIteration + 1); iter++)
                                        backgroundWorker.ReportProgress(1);

                                    return;
                                }

                                break;
                    
                case COLOR.GREEN: parameters.greenResult.clone(measured);

                                // Green follows red's pattern: colorData fills the green slot,
                                // G_Theoretical_TW[1] is the target luminance and CheckThreshold
                                // gets index 1.
                                SetSpotData(R_XYZ, colorData, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);  
                                X.X = calibrationAlgo.spotData.G_XYZ[0]; X.Y = calibrationAlgo.spotData.G_XYZ[1]; X.Z = calibrationAlgo.spotData.G_XYZ[2];
                                Target.X = Target.x / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];
                                Target.Y = calibrationAlgo.spotData.G_Theoretical_TW[1];
                                Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];

                                calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.G_xyY[0]), (calibrationAlgo.spotData.G_xyY[1]), Target.x, Target.y);
                                calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], Target.Y);

                                Logger.WriteLine("1st Correction Result : Green", new Object[]{});
                                Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE } );
                                Logger.WriteLine("G Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv } );
                                Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio } );
                                Logger.WriteLine("", new Object[] { });

                                calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_g, 1);

                                if (calibrationAlgo.spotData.Done_G_Correction)
                                {
                                    for (int iter = 0; iter < (parameters.MaxIteration+1); iter++)
                                        backgroundWorker.ReportProgress(1);

                                    return;
                                }

                                break;

                case COLOR.BLUE: parameters.blueResult.clone(measured);

                                // Blue follows the same pattern: colorData fills the blue slot,
                                // B_Theoretical_TW[1] is the target luminance and CheckThreshold
                                // gets index 2.
                                SetSpotData(R_XYZ, G_XYZ, colorData, W_XYZ, ref calibrationAlgo.spotData);    
                                X.X = calibrationAlgo.spotData.B_XYZ[0]; X.Y = calibrationAlgo.spotData.B_XYZ[1]; X.Z = calibrationAlgo.spotData.B_XYZ[2];
                                Target.X = Target.x / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];
                                Target.Y = calibrationAlgo.spotData.B_Theoretical_TW[1];
                                Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];

                                calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.B_xyY[0]), (calibrationAlgo.spotData.B_xyY[1]), Target.x, Target.y);
                                calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], Target.Y);

                                Logger.WriteLine("1st Correction Result : Blue", new Object[]{});
                                Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE } );
                                Logger.WriteLine("B Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv } );
                                Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio } );
                                Logger.WriteLine("", new Object[] { });

                                calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_b, 2);

                                if (calibrationAlgo.spotData.Done_B_Correction)
                                {
                                    for (int iter = 0; iter < (parameters.MaxIteration + 1); iter++)
                                        backgroundWorker.ReportProgress(1);

                                    return;
                                }

                                break;  // 2nd Coloecalibration start
            }    
        

            // Code 2 is reported only on this path, once, before the iterative steps begin.
            backgroundWorker.ReportProgress(2);

            parentPage.CheckCancelRequest();

            // iteration is declared outside the loop so that its value after a break sizes the
            // padding below.
            for (iteration = 0; iteration < parameters.MaxIteration; iteration++)
            {
                // Checked at the start of each round, before a new step is computed.
                parentPage.CheckCancelRequest();

                // Steps 1 to MaxIteration for this colour. Each step is sent and measured before
                // CheckThreshold decides whether to stop.
                calibrationAlgo.Calibration_GamutMapping(ref calibrationAlgo.spotData, tg_r, tg_g, tg_b, iteration+1, (int)color);


                cabinet.SendModuleCC(   parameters.MDC_CainetID, 
                                        parameters.ModuleNo, 
                                        calibrationAlgo.spotData, 
                                        color);

                System.Threading.Thread.Sleep(3000);


                Logger.WriteLine("Measuring...", new Object[] { });

                // Each round overwrites colorData, and spotData is refreshed from it in the switch
                // below.
                measured = colorimeter.DoMeasurement(colorData);
                
                // Logs the chromaticity and luminance from the MeasureResult itself, separately
                // from the xyY that SetSpotData derives from colorData.
                Logger.WriteLine("x : {0:F4} y : {1:F4} Y : {2:F4}",  new Object[]{measured.x, measured.y, measured.Y});

                // done follows only the Done flag of the colour being mapped; the other colours'
                // flags are not consulted.
                bool done = false;

                switch (color)
                {
                    case COLOR.RED: 
                                                        // In the loop, SetSpotData runs before the clone
                                                        // into redResult, the reverse of the first reading's
                                                        // order. Neither step reads the other's output, so
                                                        // the order does not change the result.
                                                        SetSpotData (colorData, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);     
                                                        parameters.redResult.clone(measured);
                                                        X.X = calibrationAlgo.spotData.R_XYZ[0]; X.Y = calibrationAlgo.spotData.R_XYZ[1]; X.Z = calibrationAlgo.spotData.R_XYZ[2];
                                                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];
                                                        Target.Y = calibrationAlgo.spotData.R_Theoretical_TW[1];
                                                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];

                                                        calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                                        calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.R_xyY[0]), (calibrationAlgo.spotData.R_xyY[1]), Target.x, Target.y);
                                                        calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], Target.Y);

                                                        // iteration+2 continues the numbering after the "1st
                                                        // Correction Result" logged above.
                                                        Logger.WriteLine("{0} Correction Result : Red", new Object[]{iteration+2});
                                                        Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE } );
                                                        Logger.WriteLine("R Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv } );
                                                        Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio } );
                                                        Logger.WriteLine("", new Object[] { });


                                                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_r, 0);
                                                        done = calibrationAlgo.spotData.Done_R_Correction;
                                                                
                                                        break;
                               
                    case COLOR.GREEN:               
                                                        SetSpotData (R_XYZ, colorData, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                                                        parameters.greenResult.clone(measured);
                                                        X.X = calibrationAlgo.spotData.G_XYZ[0]; X.Y = calibrationAlgo.spotData.G_XYZ[1]; X.Z = calibrationAlgo.spotData.G_XYZ[2];
                                                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];
                                                        Target.Y = calibrationAlgo.spotData.G_Theoretical_TW[1];
                                                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];

                                                        calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                                        calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.G_xyY[0]), (calibrationAlgo.spotData.G_xyY[1]), Target.x, Target.y);
                                                        calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], Target.Y);

                                                        Logger.WriteLine("{0} Correction Result : Green", new Object[] { iteration + 2 });
                                                        Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE });
                                                        Logger.WriteLine("G Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv });
                                                        Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio });
                                                        Logger.WriteLine("", new Object[] { });

                                                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_g, 1);
                                                        done = calibrationAlgo.spotData.Done_G_Correction;

                                                        break;

                    case COLOR.BLUE:                 
                                                        SetSpotData (R_XYZ, G_XYZ, colorData, W_XYZ, ref calibrationAlgo.spotData);    
                                                        parameters.blueResult.clone(measured);
                                                        X.X = calibrationAlgo.spotData.B_XYZ[0]; X.Y = calibrationAlgo.spotData.B_XYZ[1]; X.Z = calibrationAlgo.spotData.B_XYZ[2];
                                                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];
                                                        Target.Y = calibrationAlgo.spotData.B_Theoretical_TW[1];
                                                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];

                                                        calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                                                        calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.B_xyY[0]), (calibrationAlgo.spotData.B_xyY[1]), Target.x, Target.y);
                                                        calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], Target.Y);

                                                        Logger.WriteLine("{0} Correction Result : Blue", new Object[] { iteration + 2 });
                                                        Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE });
                                                        Logger.WriteLine("B Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv });
                                                        Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio });
                                                        Logger.WriteLine("", new Object[] { });

                                                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_b, 2);
                                                        done = calibrationAlgo.spotData.Done_B_Correction;

                                                        break;
                }     

                // Breaking here skips this round's code 3, and the padding below makes up for it.
                if (done)
                    break;


                backgroundWorker.ReportProgress(3);
            }

            //ProgressBar 조정
            for (int iter = 0; iter < (parameters.MaxIteration - iteration); iter++)
            {
                // Brings the code 3 reports up to MaxIteration. A pass at iteration 1 leaves one
                // report from round 0, and this loop adds MaxIteration − 1.
                backgroundWorker.ReportProgress(3);
            }

            // Rebuilds spotData from the four original arrays, undoing the colorData substitution
            // so the next colour and the caller start from the readings taken before mapping.
            // SetSpotData writes only XYZ and xyY, so spotData's matrices are left as the steps
            // set them.
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
        }







        /// <summary>
        /// Float counterpart of the double GamutMapping_COLOR, with the same steps, progress counts
        /// and early return. colorData is a float[5] and readings pass through the float
        /// SetSpotData. Its loop does not log "Measuring..." or each reading's x, y and Y.
        /// </summary>
        private static void GamutMapping_COLOR(CalibrationAlgo       calibrationAlgo,
                                            ref ColorimeterPage.InputParameters parameters,       // input / output 
                                            float[] R_XYZ, float[] G_XYZ, float[] B_XYZ, float[] W_XYZ,
                                            double[] tg_r, double[] tg_g, double[] tg_b,
                                            ColorimeterDevice colorimeter,
                                            CIE RefW,
                                            MasterCabinet cabinet,
                                            COLOR color,
                                            ColorCalibrationProgressPopup           parentPage,
                                            BackgroundWorker backgroundWorker)
        {

            // Float buffer that DoMeasurement fills; as in the double version, only entries 0 to 2
            // reach spotData.
            float[] colorData = new float[5];  //fullScreenPage에 사용하기 위해 5개.
            int iteration = 0;

            CIE X = new CIE();
            CIE Target = new CIE();

            String curColor = "";

            switch (color)
            {
                case COLOR.RED: curColor = "Red"; Target.x = tg_r[0]; Target.y = tg_r[1]; Target.Y = tg_r[2]; break;
                case COLOR.GREEN: curColor = "Green"; Target.x = tg_g[0]; Target.y = tg_g[1]; Target.Y = tg_g[2]; break;
                case COLOR.BLUE: curColor = "Blue"; Target.x = tg_b[0]; Target.y = tg_b[1]; Target.Y = tg_b[2]; break;
            }


            // Step 0 for this colour, computed from spotData as white balance and any earlier
            // colour left it.
            calibrationAlgo.Calibration_GamutMapping(ref calibrationAlgo.spotData, tg_r, tg_g, tg_b, 0, (int)color);

            cabinet.SendModuleCC(parameters.MDC_CainetID,
                                        parameters.ModuleNo,
                                        calibrationAlgo.spotData,
                                        color);

            System.Threading.Thread.Sleep(3000);

            backgroundWorker.ReportProgress(1);


            parentPage.CheckCancelRequest();



            Logger.WriteLine("Measuring...({0})", new Object[] { curColor });

            MeasureResult measured = colorimeter.DoMeasurement(colorData);

            Logger.WriteLine("", new Object[] { });


            switch (color)
            {
                case COLOR.RED:
                    parameters.redResult.clone(measured);

                    // The red reading fills only the red slot of spotData, and R_XYZ itself stays
                    // as given.
                    SetSpotData(colorData, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                    X.X = calibrationAlgo.spotData.R_XYZ[0]; X.Y = calibrationAlgo.spotData.R_XYZ[1]; X.Z = calibrationAlgo.spotData.R_XYZ[2];
                    Target.X = Target.x / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];
                    Target.Y = calibrationAlgo.spotData.R_Theoretical_TW[1];
                    Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];

                    calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                    calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.R_xyY[0]), (calibrationAlgo.spotData.R_xyY[1]), Target.x, Target.y);
                    calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], Target.Y);

                    Logger.WriteLine("1st Correction Result : Red", new Object[] { });
                    Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE });
                    Logger.WriteLine("R Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv });
                    Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio });
                    Logger.WriteLine("", new Object[] { });


                    calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_r, 0);

                    // Early pass: MaxIteration + 1 reports of code 1, then a return without
                    // rebuilding spotData.
                    if (calibrationAlgo.spotData.Done_R_Correction)
                    {
                        for (int iter = 0; iter < (parameters.MaxIteration + 1); iter++)
                            backgroundWorker.ReportProgress(1);

                        return;
                    }

                    break;

                case COLOR.GREEN:
                    parameters.greenResult.clone(measured);

                    SetSpotData(R_XYZ, colorData, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                    X.X = calibrationAlgo.spotData.G_XYZ[0]; X.Y = calibrationAlgo.spotData.G_XYZ[1]; X.Z = calibrationAlgo.spotData.G_XYZ[2];
                    Target.X = Target.x / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];
                    Target.Y = calibrationAlgo.spotData.G_Theoretical_TW[1];
                    Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];

                    calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                    calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.G_xyY[0]), (calibrationAlgo.spotData.G_xyY[1]), Target.x, Target.y);
                    calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], Target.Y);

                    Logger.WriteLine("1st Correction Result : Green", new Object[] { });
                    Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE });
                    Logger.WriteLine("G Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv });
                    Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio });
                    Logger.WriteLine("", new Object[] { });

                    calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_g, 1);

                    if (calibrationAlgo.spotData.Done_G_Correction)
                    {
                        for (int iter = 0; iter < (parameters.MaxIteration + 1); iter++)
                            backgroundWorker.ReportProgress(1);

                        return;
                    }

                    break;

                case COLOR.BLUE:
                    parameters.blueResult.clone(measured);

                    SetSpotData(R_XYZ, G_XYZ, colorData, W_XYZ, ref calibrationAlgo.spotData);
                    X.X = calibrationAlgo.spotData.B_XYZ[0]; X.Y = calibrationAlgo.spotData.B_XYZ[1]; X.Z = calibrationAlgo.spotData.B_XYZ[2];
                    Target.X = Target.x / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];
                    Target.Y = calibrationAlgo.spotData.B_Theoretical_TW[1];
                    Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];

                    calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                    calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.B_xyY[0]), (calibrationAlgo.spotData.B_xyY[1]), Target.x, Target.y);
                    calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], Target.Y);

                    Logger.WriteLine("1st Correction Result : Blue", new Object[] { });
                    Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE });
                    Logger.WriteLine("B Delta uv = {0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv });
                    Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio });
                    Logger.WriteLine("", new Object[] { });

                    calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_b, 2);

                    if (calibrationAlgo.spotData.Done_B_Correction)
                    {
                        for (int iter = 0; iter < (parameters.MaxIteration + 1); iter++)
                            backgroundWorker.ReportProgress(1);

                        return;
                    }

                    break;  // 2nd Coloecalibration start
            }


            backgroundWorker.ReportProgress(2);

            parentPage.CheckCancelRequest();

            // Up to MaxIteration further steps, numbered iteration + 1 when passed to
            // Calibration_GamutMapping.
            for (iteration = 0; iteration < parameters.MaxIteration; iteration++)
            {
                parentPage.CheckCancelRequest();

                calibrationAlgo.Calibration_GamutMapping(ref calibrationAlgo.spotData, tg_r, tg_g, tg_b, iteration + 1, (int)color);


                cabinet.SendModuleCC(parameters.MDC_CainetID,
                                        parameters.ModuleNo,
                                        calibrationAlgo.spotData,
                                        color);

                System.Threading.Thread.Sleep(3000);

                // The new reading lands in colorData; the MeasureResult goes to redResult,
                // greenResult or blueResult below.
                measured = colorimeter.DoMeasurement(colorData);

                bool done = false;

                switch (color)
                {
                    case COLOR.RED:
                        SetSpotData(colorData, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                        parameters.redResult.clone(measured);
                        X.X = calibrationAlgo.spotData.R_XYZ[0]; X.Y = calibrationAlgo.spotData.R_XYZ[1]; X.Z = calibrationAlgo.spotData.R_XYZ[2];
                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];
                        Target.Y = calibrationAlgo.spotData.R_Theoretical_TW[1];
                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.R_Theoretical_TW[1];

                        calibrationAlgo.spotData.R_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                        calibrationAlgo.spotData.R_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.R_xyY[0]), (calibrationAlgo.spotData.R_xyY[1]), Target.x, Target.y);
                        calibrationAlgo.spotData.R_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.R_xyY[2], Target.Y);

                        Logger.WriteLine("{0} Correction Result : Red", new Object[] { iteration + 2 });
                        Logger.WriteLine("R Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.R_DeltaE });
                        Logger.WriteLine("R Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.R_Deltauv });
                        Logger.WriteLine("R Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.R_LvRatio });
                        Logger.WriteLine("", new Object[] { });


                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_r, 0);
                        done = calibrationAlgo.spotData.Done_R_Correction;

                        break;

                    case COLOR.GREEN:
                        SetSpotData(R_XYZ, colorData, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                        parameters.greenResult.clone(measured);
                        X.X = calibrationAlgo.spotData.G_XYZ[0]; X.Y = calibrationAlgo.spotData.G_XYZ[1]; X.Z = calibrationAlgo.spotData.G_XYZ[2];
                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];
                        Target.Y = calibrationAlgo.spotData.G_Theoretical_TW[1];
                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.G_Theoretical_TW[1];

                        calibrationAlgo.spotData.G_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                        calibrationAlgo.spotData.G_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.G_xyY[0]), (calibrationAlgo.spotData.G_xyY[1]), Target.x, Target.y);
                        calibrationAlgo.spotData.G_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.G_xyY[2], Target.Y);

                        Logger.WriteLine("{0} Correction Result : Green", new Object[] { iteration + 2 });
                        Logger.WriteLine("G Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.G_DeltaE });
                        Logger.WriteLine("G Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.G_Deltauv });
                        Logger.WriteLine("G Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.G_LvRatio });
                        Logger.WriteLine("", new Object[] { });

                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_g, 1);
                        done = calibrationAlgo.spotData.Done_G_Correction;

                        break;

                    case COLOR.BLUE:
                        SetSpotData(R_XYZ, G_XYZ, colorData, W_XYZ, ref calibrationAlgo.spotData);
                        parameters.blueResult.clone(measured);
                        X.X = calibrationAlgo.spotData.B_XYZ[0]; X.Y = calibrationAlgo.spotData.B_XYZ[1]; X.Z = calibrationAlgo.spotData.B_XYZ[2];
                        Target.X = Target.x / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];
                        Target.Y = calibrationAlgo.spotData.B_Theoretical_TW[1];
                        Target.Z = (1 - Target.x - Target.y) / Target.y * calibrationAlgo.spotData.B_Theoretical_TW[1];

                        calibrationAlgo.spotData.B_DeltaE = calibrationAlgo.Calc_DeltaE(ref X, ref Target, ref RefW);
                        calibrationAlgo.spotData.B_Deltauv = calibrationAlgo.CIE1976_duv((calibrationAlgo.spotData.B_xyY[0]), (calibrationAlgo.spotData.B_xyY[1]), Target.x, Target.y);
                        calibrationAlgo.spotData.B_LvRatio = calibrationAlgo.LuminaceRatio(calibrationAlgo.spotData.B_xyY[2], Target.Y);

                        Logger.WriteLine("{0} Correction Result : Blue", new Object[] { iteration + 2 });
                        Logger.WriteLine("B Delta E = {0:F3}", new Object[] { calibrationAlgo.spotData.B_DeltaE });
                        Logger.WriteLine("B Delta uv ={0:F4}", new Object[] { calibrationAlgo.spotData.B_Deltauv });
                        Logger.WriteLine("B Lv Ratio = {0:F3}", new Object[] { calibrationAlgo.spotData.B_LvRatio });
                        Logger.WriteLine("", new Object[] { });

                        calibrationAlgo.CheckThreshold(ref calibrationAlgo.spotData, tg_b, 2);
                        done = calibrationAlgo.spotData.Done_B_Correction;

                        break;
                }

                // Stops on the active colour's Done flag, before this round's code 3 is reported.
                if (done)
                    break;


                backgroundWorker.ReportProgress(3);
            }


            //ProgressBar 조정
            for (int iter = 0; iter < (parameters.MaxIteration - iteration); iter++)
            {
                // Pads to MaxIteration reports of code 3, as in the double version.
                backgroundWorker.ReportProgress(3);
            }

            // Rebuilds spotData from the original float arrays once the loop path has finished.
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
        }






        /// <summary>
        /// Tunes one gain per primary, blue first, then green, then red, until each luminance ratio
        /// to BLU_Lv, GRN_Lv or RED_Lv falls below RGB_LvRatio_TH. The first gain is target /
        /// initial measured Y. Each later round multiplies it by target / new Y until the ratio
        /// passes or MaxIteration rounds are used. Returns false after a message when a measured Y
        /// or target is not positive, and true otherwise.
        /// </summary>
        public static bool luminanceCalibration(MasterCabinet cabinet,
                                            ref ColorimeterPage.InputParameters parameters,       // input / output         
                                            float[] R_XYZ, float[] G_XYZ, float[] B_XYZ, float[] W_XYZ,
                                            ColorimeterDevice colorimeter,
                                            ColorCalibrationProgressPopup parentPage)
        {
            // Progress codes in this method run from 1 to 8.
            BackgroundWorker bgWorker = parentPage.backgroundWorker;

            CalibrationAlgo calibrationAlgo = new CalibrationAlgo();
            setCalibrationOption(parameters, calibrationAlgo);
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);


            double red_Lv_Target, green_Lv_Target, blue_Lv_Target;
            double red_Gain, green_Gain, blue_Gain;

            // Each gain starts at 0 but is set from its target before use. A colour that fails the
            // positive check returns before its gain is used.
            red_Lv_Target = green_Lv_Target = blue_Lv_Target = 0;
            red_Gain = green_Gain = blue_Gain = 0;

            // CCMatrix and PrimaryColorCCMatrix both start as the identity, so this run begins
            // from a known matrix rather than from whatever the new spotData held.
            calibrationAlgo.spotData.CCMatrix[0, 0] = 1.0;
            calibrationAlgo.spotData.CCMatrix[1, 1] = 1.0;
            calibrationAlgo.spotData.CCMatrix[2, 2] = 1.0;

            calibrationAlgo.spotData.CCMatrix[0, 1] = 0.0;
            calibrationAlgo.spotData.CCMatrix[0, 2] = 0.0;
            calibrationAlgo.spotData.CCMatrix[1, 0] = 0.0;
            calibrationAlgo.spotData.CCMatrix[1, 2] = 0.0;
            calibrationAlgo.spotData.CCMatrix[2, 0] = 0.0;
            calibrationAlgo.spotData.CCMatrix[2, 1] = 0.0;


            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 0] = 1.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 1] = 1.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 2] = 1.0;

            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 1] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 2] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 0] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 2] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 0] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 1] = 0.0;


            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Blue Luminance Calibration]", new Object[] { });
            // Blue is handled first: SendModuleCC gets the constant 16383 with COLOR.BLUE,
            // followed by a 3 s pause, before blue's gain is computed.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);

            bgWorker.ReportProgress(1);


            blue_Lv_Target = parameters.BLU_Lv;         
            // The gain needs a positive measured Y and a positive target; otherwise a message is
            // shown and the method returns false at once. For blue, no gain has been sent at that
            // point. When green or red fails this check, the gains of the earlier colours have
            // already been sent to the cabinet.
            if (B_XYZ[1] > 0 && blue_Lv_Target > 0)         //measured[1] Y        blue_Lv_Target: blue Lv 
            {
                // The first gain is the plain ratio: a target of 100 and a measured Y of 80 give
                // 1.25.
                blue_Gain = blue_Lv_Target / B_XYZ[1];
                Logger.WriteLine("Initial B Gain : {0}",  new Object[]{blue_Gain});
            }
            else 
            { MessageBox.ShowMessageBox("Check your Blue Luminance"); return false; }


            double LvRatio = 0;
            // This initial ratio decides whether the loop runs. It uses the reading made before
            // this method, not a new one.
            LvRatio = calibrationAlgo.LuminaceRatio(B_XYZ[1], blue_Lv_Target);
            Logger.WriteLine("Initial B Lv Ratio : {0}",  new Object[]{LvRatio});
            Logger.WriteLine("", new Object[] { });

            int index = 0;

            // Already within RGB_LvRatio_TH: index is set to MaxIteration, so the loop and its
            // padding both run zero times, and a gain of 1.0 is applied instead of the computed
            // one.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH) 
            {
                index = parameters.MaxIteration;        //no measuring, exit loop!
                // The last argument picks the channel: 2 for blue here, and 1 for green and 0 for
                // red below.
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 2);
            }
            else 
            {
                index = 0;                  //measuring starts.
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, blue_Gain, 2);
            }


            Logger.WriteLine("Update Coefficient...", new Object[]{});
            // Sends the blue-adjusted matrix even when the gain is 1.0, then waits 3 s before the
            // first measurement.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);

            Logger.WriteLine("", new Object[] { });

            bgWorker.ReportProgress(2);



            // index counts finished rounds, so a break leaves it at the round that passed, and the
            // padding below uses that value. Rounds are logged as index + 1.
            for (; index < parameters.MaxIteration; index++)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});

                Logger.WriteLine("Measuring...", new Object[] { });
                // Measures straight into B_XYZ. Unlike in gamut mapping, the caller's blue array
                // is updated, and SetSpotData below reads the new values.
                MeasureResult result = colorimeter.DoMeasurement(B_XYZ);

                // blueResult receives every reading, and clone needs an existing object.
                parameters.blueResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.BLUE);


                Logger.WriteLine("Checking Threshold...", new Object[]{});

                LvRatio         = calibrationAlgo.LuminaceRatio(B_XYZ[1], blue_Lv_Target);

                Logger.WriteLine ("B Lv Ratio : {0}", new Object[]{LvRatio});

                // A pass breaks before the gain update, so the gain last sent is the one that
                // produced this reading.
                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;


                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });

                // Refines the gain multiplicatively as gain × target / measured. A gain of 1.25
                // with target 100 and a new reading of 95 gives 1.25 × 100 / 95 ≈ 1.316.
                blue_Gain       = (1 / (B_XYZ[1] / blue_Lv_Target)) * blue_Gain;

                Logger.WriteLine("B Gain : {0}", new Object[]{blue_Gain});


                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, blue_Gain, 2);          //**highlight** 블루 계조보정 중.
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.BLUE);
                System.Threading.Thread.Sleep(3000);

                Logger.WriteLine("", new Object[] { });


                // Blue rounds report code 2 each, while the padding below and the green and red
                // rounds use code 3.
                bgWorker.ReportProgress(2);
            }

            // Pads with code 3 up to MaxIteration only when the loop was entered. If blue passed
            // at the start, index equals MaxIteration and nothing is added. With MaxIteration 4
            // and a pass at index 1, the loop reported once and this adds 3.
            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }




            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Green Luminance Calibration]", new Object[] { });
            // Green follows blue with the same 16383 call, 3 s pause and cancel check.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);


            parentPage.CheckCancelRequest();



            // Green uses its own target and the green reading the caller supplied; B_XYZ, which
            // now holds blue's last reading, is not involved.
            green_Lv_Target = parameters.GRN_Lv;
            if (G_XYZ[1] > 0 && green_Lv_Target > 0)
            {
                green_Gain = green_Lv_Target / G_XYZ[1];
                Logger.WriteLine("Initial G Gain : {0}",  new Object[]{green_Gain});
            }
            else 
            { MessageBox.ShowMessageBox("Check your Green Luminance"); return false; }


            LvRatio = 0;
            LvRatio = calibrationAlgo.LuminaceRatio(G_XYZ[1], green_Lv_Target);
            Logger.WriteLine("Initial G Lv Ratio : {0}", new Object[] { LvRatio });
            Logger.WriteLine("", new Object[] { });


            // Same skip rule as blue: a pass at the first check sets index to MaxIteration and
            // applies gain 1.0 on channel 1.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH) 
            {
                index = parameters.MaxIteration;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 1);
            }
            else 
            {
                index = 0;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, green_Gain, 1);
            }


            Logger.WriteLine("Update Coefficient...", new Object[] { });
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);
            Logger.WriteLine("", new Object[] { });

            // Code 4 marks green's first gain send, and green's rounds then report code 3.
            bgWorker.ReportProgress(4);

            // A while loop with index++ at the end of each round, which behaves like blue's for
            // loop: a break leaves index at the passing round.
            while (index < parameters.MaxIteration)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});
                Logger.WriteLine("Measuring...", new Object[] { });



                // Measures into G_XYZ, so the green array and greenResult follow each round.
                MeasureResult result = colorimeter.DoMeasurement(G_XYZ);
                parameters.greenResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.GREEN);

                Logger.WriteLine("Checking Threshold...", new Object[]{});

                LvRatio         =  calibrationAlgo.LuminaceRatio(G_XYZ[1], green_Lv_Target);

                Logger.WriteLine ("G Lv Ratio : {0}", new Object[]{LvRatio});

                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;

                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });

                // Same refinement as blue: a gain of 0.9 with target 200 and a reading of 210
                // gives 0.9 × 200 / 210 ≈ 0.857.
                green_Gain      = (1 / (G_XYZ[1] / green_Lv_Target)) * green_Gain;

                Logger.WriteLine("G Gain : {0}", new Object[]{green_Gain});

                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, green_Gain, 1);
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.GREEN);
                System.Threading.Thread.Sleep(3000);

                Logger.WriteLine("", new Object[] { });

                // The increment comes after the send, so a round that breaks is not counted.
                index++;

                bgWorker.ReportProgress(3);
            }


            // Pads code 3 for green as for blue, and adds nothing when green passed at the start.
            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }




            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Red Luminance Calibration]", new Object[] { });
            // Red comes last, with the same 16383 call and 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.RED);
            System.Threading.Thread.Sleep(3000);

            parentPage.CheckCancelRequest();

            red_Lv_Target = parameters.RED_Lv;
            if (R_XYZ[1] > 0 && red_Lv_Target > 0)
            {
                red_Gain = red_Lv_Target / R_XYZ[1];
                Logger.WriteLine("Initial R Gain : {0}", new Object[] { red_Gain });
            }
            else { MessageBox.ShowMessageBox("Check your Red Luminance"); return false; }

            LvRatio = 0;
            LvRatio = calibrationAlgo.LuminaceRatio(R_XYZ[1], red_Lv_Target);
            Logger.WriteLine("Initial R Lv Ratio : {0}", new Object[] { LvRatio } );
            Logger.WriteLine("", new Object[] { });


            // Code 5 comes after red's initial ratio and before red's first gain is applied.
            bgWorker.ReportProgress(5);


            // Channel 0 receives gain 1.0 when red already passes, and the initial red gain
            // otherwise.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
            {
                index = parameters.MaxIteration;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 0);
            }
            else
            {
                index = 0;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, red_Gain, 0);
            }


            Logger.WriteLine("Update Coefficient...", new Object[] { });
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.RED);
            System.Threading.Thread.Sleep(3000);
            Logger.WriteLine("", new Object[] { });


            // Code 6 marks red's first gain send, and red's rounds then report code 3.
            bgWorker.ReportProgress(6);

            while (index < parameters.MaxIteration)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});
                Logger.WriteLine("Measuring...", new Object[] { });
                // Measures into R_XYZ, updating both the caller's red array and redResult.
                MeasureResult result = colorimeter.DoMeasurement(R_XYZ);
                parameters.redResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.RED);


                LvRatio = calibrationAlgo.LuminaceRatio(R_XYZ[1], red_Lv_Target);
                Logger.WriteLine (" R Lv Ratio : {0}", new Object[]{LvRatio});

                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;

                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });
                // Red gain update, with the same formula as green and blue.
                red_Gain = (1 / (R_XYZ[1] / red_Lv_Target)) * red_Gain;
                Logger.WriteLine("R Gain : {0}", new Object[]{red_Gain});

                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, red_Gain, 0);
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.RED);
                System.Threading.Thread.Sleep(3000);
                Logger.WriteLine("", new Object[] { });

                index++;
                bgWorker.ReportProgress(3);
            }

            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }


            // The final matrix is PrimaryColorCCMatrix as the three Calibration_ColorLuminance
            // calls left it, copied whole into CCMatrix with no white-balance term.
            for(int i = 0; i < 3; i++)
            {
                for(int j = 0; j < 3; j++)
                {
                    calibrationAlgo.spotData.CCMatrix[i, j] = calibrationAlgo.spotData.PrimaryColorCCMatrix[i, j];
                }
            }

            // Sends the resulting CCMatrix with COLOR.NONE and waits 3 s.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            System.Threading.Thread.Sleep(3000);


            bgWorker.ReportProgress(7);


            // After code 7, the same matrix is sent again with no pause before the result is
            // built.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            // CCMatrixResult is written only on this path; the false returns above leave it as the
            // caller set it.
            MakeResultCCMatrix(calibrationAlgo.spotData, ref parameters);

            // Code 8 is the last report of a successful luminance run.
            bgWorker.ReportProgress(8);

            return true;
        }

        /// <summary>
        /// Double counterpart of the float luminanceCalibration, with the same order of blue, green
        /// and red, the same positive-value checks, gain updates and progress codes 1 to 8. The
        /// readings go into double arrays.
        /// </summary>
        public static bool luminanceCalibration(MasterCabinet cabinet,
                                            ref ColorimeterPage.InputParameters parameters,       // input / output    
                                            double[] R_XYZ, double[] G_XYZ, double[] B_XYZ, double[] W_XYZ,
                                            ColorimeterDevice colorimeter,
                                            ColorCalibrationProgressPopup parentPage)
        {
            // The popup's worker carries codes 1 to 8 here, as in the float version.
            BackgroundWorker            bgWorker            = parentPage.backgroundWorker;

            CalibrationAlgo calibrationAlgo = new CalibrationAlgo();
            setCalibrationOption(parameters, calibrationAlgo);
            SetSpotData(R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);


            double                          red_Lv_Target, green_Lv_Target, blue_Lv_Target;
            double                          red_Gain, green_Gain, blue_Gain;

            red_Lv_Target = green_Lv_Target = blue_Lv_Target = 0;
            red_Gain = green_Gain = blue_Gain = 0;

            // Identity start for both matrices, so the gains are applied to a known matrix.
            calibrationAlgo.spotData.CCMatrix[0, 0] = 1.0;
            calibrationAlgo.spotData.CCMatrix[1, 1] = 1.0;
            calibrationAlgo.spotData.CCMatrix[2, 2] = 1.0;

            calibrationAlgo.spotData.CCMatrix[0, 1] = 0.0;
            calibrationAlgo.spotData.CCMatrix[0, 2] = 0.0;
            calibrationAlgo.spotData.CCMatrix[1, 0] = 0.0;
            calibrationAlgo.spotData.CCMatrix[1, 2] = 0.0;
            calibrationAlgo.spotData.CCMatrix[2, 0] = 0.0;
            calibrationAlgo.spotData.CCMatrix[2, 1] = 0.0;


            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 0] = 1.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 1] = 1.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 2] = 1.0;

            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 1] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[0, 2] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 0] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[1, 2] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 0] = 0.0;
            calibrationAlgo.spotData.PrimaryColorCCMatrix[2, 1] = 0.0;


            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Blue Luminance Calibration]", new Object[] { });
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);

            bgWorker.ReportProgress(1);


            blue_Lv_Target = parameters.BLU_Lv;         
            // A measured Y or target of zero or less stops the whole method here with false,
            // before blue's gain is sent.
            if (B_XYZ[1] > 0 && blue_Lv_Target > 0)         //measured[1] Y        blue_Lv_Target: blue Lv 
            {
                // Target / measured: a target of 50 and a reading of 40 give a starting gain of
                // 1.25.
                blue_Gain = blue_Lv_Target / B_XYZ[1];
                Logger.WriteLine("Initial B Gain : {0}",  new Object[]{blue_Gain});
            }
            else 
            { MessageBox.ShowMessageBox("Check your Blue Luminance"); return false; }


            double LvRatio = 0;
            LvRatio = calibrationAlgo.LuminaceRatio(B_XYZ[1], blue_Lv_Target);
            Logger.WriteLine("Initial B Lv Ratio : {0}",  new Object[]{LvRatio});
            Logger.WriteLine("", new Object[] { });

            int index = 0;

            // A pass at the first check means no blue round is measured, and gain 1.0 goes to
            // channel 2.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH) 
            {
                index = parameters.MaxIteration;        //no measuring, exit loop!
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 2);
            }
            else 
            {
                index = 0;                  //measuring starts.
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, blue_Gain, 2);
            }


            Logger.WriteLine("Update Coefficient...", new Object[]{});
            // Sends blue's first gain, followed by a 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.BLUE);
            System.Threading.Thread.Sleep(3000);

            Logger.WriteLine("", new Object[] { });

            bgWorker.ReportProgress(2);



            // Up to MaxIteration measured rounds; index is left at the passing round when the loop
            // breaks.
            for (; index < parameters.MaxIteration; index++)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});

                Logger.WriteLine("Measuring...", new Object[] { });
                // The double B_XYZ is overwritten with each new blue reading.
                MeasureResult result = colorimeter.DoMeasurement(B_XYZ);

                parameters.blueResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.BLUE);


                Logger.WriteLine("Checking Threshold...", new Object[]{});

                LvRatio         = calibrationAlgo.LuminaceRatio(B_XYZ[1], blue_Lv_Target);

                Logger.WriteLine ("B Lv Ratio : {0}", new Object[]{LvRatio});

                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;


                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });

                // Same multiplicative update as the float version: gain × target / new Y.
                blue_Gain       = (1 / (B_XYZ[1] / blue_Lv_Target)) * blue_Gain;

                Logger.WriteLine("B Gain : {0}", new Object[]{blue_Gain});


                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, blue_Gain, 2);          //**highlight** 블루 계조보정 중.
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.BLUE);
                System.Threading.Thread.Sleep(3000);

                Logger.WriteLine("", new Object[] { });


                // Each failing blue round reports code 2.
                bgWorker.ReportProgress(2);
            }

            // Padding with code 3 up to MaxIteration reports, and none when blue passed at the
            // start.
            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }




            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Green Luminance Calibration]", new Object[] { });
            // Green stage preparation: the 16383 call with COLOR.GREEN, then a 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);


            parentPage.CheckCancelRequest();



            green_Lv_Target = parameters.GRN_Lv;
            // Green's positive-value check; a failure returns false after blue's gain has already
            // been sent.
            if (G_XYZ[1] > 0 && green_Lv_Target > 0)
            {
                green_Gain = green_Lv_Target / G_XYZ[1];
                Logger.WriteLine("Initial G Gain : {0}",  new Object[]{green_Gain});
            }
            else 
            { MessageBox.ShowMessageBox("Check your Green Luminance"); return false; }


            LvRatio = 0;
            LvRatio = calibrationAlgo.LuminaceRatio(G_XYZ[1], green_Lv_Target);
            Logger.WriteLine("Initial G Lv Ratio : {0}", new Object[] { LvRatio });
            Logger.WriteLine("", new Object[] { });


            // A green pass at the first check skips its loop and applies gain 1.0 on channel 1.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH) 
            {
                index = parameters.MaxIteration;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 1);
            }
            else 
            {
                index = 0;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, green_Gain, 1);
            }


            Logger.WriteLine("Update Coefficient...", new Object[] { });
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.GREEN);
            System.Threading.Thread.Sleep(3000);
            Logger.WriteLine("", new Object[] { });

            bgWorker.ReportProgress(4);

            // Green rounds run while index is below MaxIteration, incrementing only after a full
            // failing round.
            while (index < parameters.MaxIteration)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});
                Logger.WriteLine("Measuring...", new Object[] { });



                // The double G_XYZ takes each green reading, and greenResult is cloned from it.
                MeasureResult result = colorimeter.DoMeasurement(G_XYZ);
                parameters.greenResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.GREEN);

                Logger.WriteLine("Checking Threshold...", new Object[]{});

                LvRatio         =  calibrationAlgo.LuminaceRatio(G_XYZ[1], green_Lv_Target);

                Logger.WriteLine ("G Lv Ratio : {0}", new Object[]{LvRatio});

                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;

                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });

                // Green gain refinement: gain × target / new Y.
                green_Gain      = (1 / (G_XYZ[1] / green_Lv_Target)) * green_Gain;

                Logger.WriteLine("G Gain : {0}", new Object[]{green_Gain});

                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, green_Gain, 1);
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.GREEN);
                System.Threading.Thread.Sleep(3000);

                Logger.WriteLine("", new Object[] { });

                index++;

                bgWorker.ReportProgress(3);
            }


            // Code 3 padding for green.
            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }




            Logger.WriteLine("", new Object[] { });
            Logger.WriteLine("[Red Luminance Calibration]", new Object[] { });
            // Red stage preparation: the 16383 call with COLOR.RED, then a 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, 16383, COLOR.RED);
            System.Threading.Thread.Sleep(3000);

            parentPage.CheckCancelRequest();

            red_Lv_Target = parameters.RED_Lv;
            // Red's positive-value check; a failure returns false after blue's and green's gains
            // were sent.
            if (R_XYZ[1] > 0 && red_Lv_Target > 0)
            {
                red_Gain = red_Lv_Target / R_XYZ[1];
                Logger.WriteLine("Initial R Gain : {0}", new Object[] { red_Gain });
            }
            else { MessageBox.ShowMessageBox("Check your Red Luminance"); return false; }

            LvRatio = 0;
            LvRatio = calibrationAlgo.LuminaceRatio(R_XYZ[1], red_Lv_Target);
            Logger.WriteLine("Initial R Lv Ratio : {0}", new Object[] { LvRatio } );
            Logger.WriteLine("", new Object[] { });


            bgWorker.ReportProgress(5);


            // A red pass at the first check skips its loop and applies gain 1.0 on channel 0.
            if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
            {
                index = parameters.MaxIteration;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, 1.0, 0);
            }
            else
            {
                index = 0;
                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, red_Gain, 0);
            }


            Logger.WriteLine("Update Coefficient...", new Object[] { });
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.RED);
            System.Threading.Thread.Sleep(3000);
            Logger.WriteLine("", new Object[] { });


            bgWorker.ReportProgress(6);

            while (index < parameters.MaxIteration)
            {
                parentPage.CheckCancelRequest();

                Logger.WriteLine("{0} Iteration...", new Object[]{index+1});
                Logger.WriteLine("Measuring...", new Object[] { });
                // The double R_XYZ takes each red reading, and redResult is cloned from it.
                MeasureResult result = colorimeter.DoMeasurement(R_XYZ);
                parameters.redResult.clone(result);

                SetSpotData (R_XYZ, G_XYZ, B_XYZ, W_XYZ, ref calibrationAlgo.spotData);
                Logger.TraceColor(calibrationAlgo.spotData, COLOR.RED);


                Logger.WriteLine("Checking Threshold...", new Object[]{});
                LvRatio = calibrationAlgo.LuminaceRatio(R_XYZ[1], red_Lv_Target);
                Logger.WriteLine (" R Lv Ratio : {0}", new Object[]{LvRatio});

                if (System.Math.Abs(LvRatio) < parameters.RGB_LvRatio_TH)
                    break;

                Logger.WriteLine("Gain Calculate and Update Coefficient...", new Object[] { });
                // Red gain refinement: gain × target / new Y.
                red_Gain = (1 / (R_XYZ[1] / red_Lv_Target)) * red_Gain;
                Logger.WriteLine("R Gain : {0}", new Object[]{red_Gain});

                calibrationAlgo.Calibration_ColorLuminance(ref calibrationAlgo.spotData, red_Gain, 0);
                cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.RED);
                System.Threading.Thread.Sleep(3000);
                Logger.WriteLine("", new Object[] { });

                index++;
                bgWorker.ReportProgress(3);
            }

            // Code 3 padding for red.
            for(int iter = 0; iter < (parameters.MaxIteration - index); iter++)
            {
                bgWorker.ReportProgress(3);
            }


            // CCMatrix becomes the primary matrix as the gain calls left it.
            for(int i = 0; i < 3; i++)
            {
                for(int j = 0; j < 3; j++)
                {
                    calibrationAlgo.spotData.CCMatrix[i, j] = calibrationAlgo.spotData.PrimaryColorCCMatrix[i, j];
                }
            }

            // Sends the final matrix with COLOR.NONE, followed by a 3 s pause.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            System.Threading.Thread.Sleep(3000);


            bgWorker.ReportProgress(7);


            // Second send of the same matrix, with no pause, just before the integer result is
            // built.
            cabinet.SendModuleCC(parameters.MDC_CainetID, parameters.ModuleNo, calibrationAlgo.spotData, COLOR.NONE);
            MakeResultCCMatrix(calibrationAlgo.spotData, ref parameters);

            // Last progress code of the double luminance run.
            bgWorker.ReportProgress(8);

            return true;
        }


        /// <summary>
        /// Turns CCMatrix into nine integers on a 0 to 16383 scale, stored row by row so entry [i,
        /// j] lands at index 3 × i + j, as CCMatrix[1, 0] goes to 3. Each value is scaled by 16383,
        /// rounded by adding 0.5 and truncating, then clamped. For example, 0.95 gives 15563.85 +
        /// 0.5 → 15564, 1.0 gives 16383, 1.2 is clamped to 16383, and −0.1 truncates to −1637 and
        /// is clamped to 0.
        /// </summary>
        private static void MakeResultCCMatrix(CSpotData SpotData, ref ColorimeterPage.InputParameters parameters)
        {
            // A new array replaces any earlier result, so no value from a previous module remains.
            parameters.CCMatrixResult = new int[9];
            // The lines are grouped by column of CCMatrix: column 0 fills indices 0, 3 and 6,
            // column 1 fills 1, 4 and 7, and column 2 fills 2, 5 and 8.
            parameters.CCMatrixResult[0] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[0, 0]) + 0.5), 16383));
            parameters.CCMatrixResult[3] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[1, 0]) + 0.5), 16383));
            parameters.CCMatrixResult[6] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[2, 0]) + 0.5), 16383));

            parameters.CCMatrixResult[1] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[0, 1]) + 0.5), 16383));
            parameters.CCMatrixResult[4] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[1, 1]) + 0.5), 16383));
            parameters.CCMatrixResult[7] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[2, 1]) + 0.5), 16383));

            parameters.CCMatrixResult[2] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[0, 2]) + 0.5), 16383));
            parameters.CCMatrixResult[5] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[1, 2]) + 0.5), 16383));
            parameters.CCMatrixResult[8] = Math.Max(0, Math.Min((int)(16383 * (SpotData.CCMatrix[2, 2]) + 0.5), 16383));
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace ColorExpertLED.Quavilor
{
    public class CalibrationAlgo : IDisposable
    {
        /// <summary>
        /// This struct is passed by ref as the C++ "this" pointer on every ThisCall import, so its
        /// layout has to stay the same as the native object. The threshold properties and SpotData
        /// live here.
        /// </summary>
        private __CalibrationAlgo _cpp;

        /// <summary>
        /// This returns a reference into _cpp itself, not a copy. Writes through it change the data
        /// the native calls receive through _cpp. Each access first runs TransformSpotData on that
        /// same field.
        /// </summary>
        public ref CSpotData spotData
        {
            get
            {
                TransformSpotData(ref _cpp.SpotData);
                return ref _cpp.SpotData;
            }
        }
        /// <summary>
        /// All imports use ThisCall with the struct as the first argument. The entry points are
        /// mangled C++ names, so they must match the DLL exactly.
        /// </summary>
        [DllImport(@"ColorExpertDLL.dll", EntryPoint = "??0CCalibrationAlgo@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
        private static extern int _CalibrationAlgo_Constructor(ref __CalibrationAlgo ths);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calc_DeltaE@CCalibrationAlgo@@QAENPAU_CIE@@00@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _Calc_DeltaE(ref __CalibrationAlgo ths, ref CIE Measured, ref CIE Ref, ref CIE RefW);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CIE1976_duv@CCalibrationAlgo@@QAENNNNN@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _CIE1976_duv(ref __CalibrationAlgo ths, double x1, double y1, double x2, double y2);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?LuminaceRatio@CCalibrationAlgo@@QAENNN@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _LuminaceRatio(ref __CalibrationAlgo ths, double Y, double RefY);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CommonMatrix@CCalibrationAlgo@@QAEXQAY02N00@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _CommonMatrix(ref __CalibrationAlgo ths, double[,] WBCCMatrix, double[,] PrimaryColorCCMatrix, double[,] CCMatrix);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_WhiteBalance@CCalibrationAlgo@@QAEXPAU_CSpotData@@PANH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_WhiteBalance(ref __CalibrationAlgo ths, ref CSpotData spotData, double[] tg_w, int nIteration);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CheckThreshold@CCalibrationAlgo@@QAEXPAU_CSpotData@@PANH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _CheckThreshold(ref __CalibrationAlgo ths, ref CSpotData spotData, double[] tg, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_GamutMapping@CCalibrationAlgo@@QAEXPAU_CSpotData@@PAN11HH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_GamutMapping(ref __CalibrationAlgo ths, ref CSpotData SpotData, double[] tg_r, double[] tg_g, double[] tg_b, int nIteration, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_ColorLuminance@CCalibrationAlgo@@QAEXPAU_CSpotData@@NH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_ColorLuminance(ref __CalibrationAlgo ths, ref CSpotData SpotData, double Gain, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "??0CCalibrationAlgo@@QAE @XZ", CallingConvention = CallingConvention.ThisCall)]
        private static extern int _CalibrationAlgo_Destructor(ref __CalibrationAlgo ths);

        /// <summary>
        /// All threshold properties read and write fields of _cpp directly. A new value therefore
        /// reaches the native code on the next call that passes _cpp, such as CheckThreshold.
        /// </summary>
        public double White_LvRatio_TH
        {
            get
            {
                return _cpp.White_LvRatio_TH;
            }
            set
            {
                _cpp.White_LvRatio_TH = value;
            }
        }
        public double White_Lv_TH
        {
            get
            {
                return _cpp.White_Lv_TH;
            }
            set
            {
                _cpp.White_Lv_TH = value;
            }
        }
        public double White_Deltauv_TH
        {
            get
            {
                return _cpp.White_Deltauv_TH;
            }
            set
            {
                _cpp.White_Deltauv_TH = value;
            }
        }
        public double White_DeltaE_TH
        {
            get
            {
                return _cpp.White_DeltaE_TH;
            }
            set
            {
                _cpp.White_DeltaE_TH = value;
            }
        }
        public double RGB_LvRatio_TH
        {
            get
            {
                return _cpp.RGB_LvRatio_TH;
            }
            set
            {
                _cpp.RGB_LvRatio_TH = value;
            }
        }
        public double RGB_Deltauv_TH
        {
            get
            {
                return _cpp.RGB_Deltauv_TH;
            }
            set
            {
                _cpp.RGB_Deltauv_TH = value;
            }
        }
        public double RGB_DeltaE_TH
        {
            get
            {
                return _cpp.RGB_DeltaE_TH;
            }
            set
            {
                _cpp.RGB_DeltaE_TH = value;
            }
        }

        /// <summary>
        /// SpotData is assigned before the native constructor runs, so the struct passed to it is
        /// fully formed. The arrays are allocated only after that call, so these sizes are what the
        /// struct holds from then on: 3-element vectors and 3x3 matrices.
        /// </summary>
        public CalibrationAlgo()
        {
            _cpp = new __CalibrationAlgo();
            _cpp.SpotData = new CSpotData();
            _CalibrationAlgo_Constructor(ref _cpp);
            _cpp.SpotData.R_XYZ = new double[3];
            _cpp.SpotData.G_XYZ = new double[3];
            _cpp.SpotData.B_XYZ = new double[3];
            _cpp.SpotData.W_XYZ = new double[3];
            _cpp.SpotData.R_xyY = new double[3];
            _cpp.SpotData.G_xyY = new double[3];
            _cpp.SpotData.B_xyY = new double[3];
            _cpp.SpotData.W_xyY = new double[3];
            _cpp.SpotData.m_Inv_DXYZ = new double[3, 3];
            _cpp.SpotData.m_DXYZ = new double[3, 3];
            _cpp.SpotData.CCMatrix = new double[3, 3];
            _cpp.SpotData.WBCCMatrix = new double[3, 3];
            _cpp.SpotData.PrimaryColorCCMatrix = new double[3, 3];
            _cpp.SpotData.W_Theoretical_TW = new double[3];
            _cpp.SpotData.R_Theoretical_TW = new double[3];
            _cpp.SpotData.G_Theoretical_TW = new double[3];
            _cpp.SpotData.B_Theoretical_TW = new double[3];
            _cpp.SpotData.W_new_TW = new double[3];
            _cpp.SpotData.R_new_TW = new double[3];
            _cpp.SpotData.G_new_TW = new double[3];
            _cpp.SpotData.B_new_TW = new double[3];
        }

        /// <summary>
        /// The three CIE values are passed by ref, so the native side receives their addresses and
        /// may write to them.
        /// </summary>
        public double Calc_DeltaE(ref CIE Measured, ref CIE Ref, ref CIE RefW)
        {
            return _Calc_DeltaE(ref _cpp, ref Measured, ref Ref, ref RefW);
        }

        public double CIE1976_duv(double x1, double y1, double x2, double y2)
        {
            return _CIE1976_duv(ref _cpp, x1, y1, x2, y2);
        }

        public double LuminaceRatio(double Y, double RefY)
        {
            return _LuminaceRatio(ref _cpp, Y, RefY);
        }

        /// <summary>
        /// The three matrices are passed as managed 2D arrays. The native signature expects 3x3
        /// arrays of doubles, so callers should pass arrays of that shape.
        /// </summary>
        public void CommonMatrix(double[,] WBCCMatrix, double[,] PrimaryColorCCMatrix, double[,] CCMatrix)
        {
            _CommonMatrix(ref _cpp, WBCCMatrix, PrimaryColorCCMatrix, CCMatrix);
        }

        /// <summary>
        /// spotData is passed by ref and can be changed by the native routine. nIteration is passed
        /// through unchanged.
        /// </summary>
        public void Calibration_WhiteBalance(ref CSpotData spotData, double[] tg_w, int nIteration)
        {
            _Calibration_WhiteBalance(ref _cpp, ref spotData, tg_w, nIteration);
        }

        public void CheckThreshold(ref CSpotData spotData, double[] tg, int Color)
        {
            _CheckThreshold(ref _cpp, ref spotData, tg, Color);
        }

        /// <summary>
        /// tg_r, tg_g and tg_b are passed as the separate target arrays for red, green and blue.
        /// Color is passed as an int, with its meaning set by the native side.
        /// </summary>
        public void Calibration_GamutMapping(ref CSpotData spotData, double[] tg_r, double[] tg_g, double[] tg_b, int nIteration, int Color)
        {
            _Calibration_GamutMapping(ref _cpp, ref spotData, tg_r, tg_g, tg_b, nIteration, Color);
        }

        /// <summary>
        /// Gain is passed as a double, and the spot data is updated through the ref.
        /// </summary>
        public void Calibration_ColorLuminance(ref CSpotData spotData, double Gain, int Color)
        {
            _Calibration_ColorLuminance(ref _cpp, ref spotData, Gain, Color);
        }

        /// <summary>
        /// Runs on every read of spotData, so matrices can be reshaped in place before the caller
        /// gets the reference. It only acts when the first dimension of m_Inv_DXYZ is at least 9,
        /// so the 3x3 arrays set up by the constructor are left as they are.
        /// </summary>
        static void TransformSpotData(ref CSpotData spot)
        {
            if (spot.m_Inv_DXYZ.GetLength(0) < 9)
            {
                return;
            }

            // One scratch buffer is reused for all five matrices, and each copy overwrites all
            // nine entries. A fresh 3x3 array is made for each matrix so that no two fields share
            // one instance.
            double[] spotdataArray = new double[9];
            double[,] array2d = new double[3, 3];

            //m_Inv_DXYZ
            Array.Copy(spot.m_Inv_DXYZ, spotdataArray, 9);
            // Transfort1DimTo2Dim is called with 3 rows and 3 columns, so the nine copied values
            // fill array2d completely.
            CabinetLayoutFileManager.Transfort1DimTo2Dim(3, 3, spotdataArray, array2d);
            spot.m_Inv_DXYZ = array2d;

            //m_DXYZ
            Array.Copy(spot.m_DXYZ, spotdataArray, 9);
            array2d = new double[3, 3];
            CabinetLayoutFileManager.Transfort1DimTo2Dim(3, 3, spotdataArray, array2d);
            spot.m_DXYZ = array2d;

            //CCMatrix
            Array.Copy(spot.CCMatrix, spotdataArray, 9);
            array2d = new double[3, 3];
            CabinetLayoutFileManager.Transfort1DimTo2Dim(3, 3, spotdataArray, array2d);
            spot.CCMatrix = array2d;

            //WBCCMatrix
            Array.Copy(spot.WBCCMatrix, spotdataArray, 9);
            array2d = new double[3, 3];
            CabinetLayoutFileManager.Transfort1DimTo2Dim(3, 3, spotdataArray, array2d);
            spot.WBCCMatrix = array2d;

            //PrimaryColorCCMatrix
            Array.Copy(spot.PrimaryColorCCMatrix, spotdataArray, 9);
            array2d = new double[3, 3];
            CabinetLayoutFileManager.Transfort1DimTo2Dim(3, 3, spotdataArray, array2d);
            spot.PrimaryColorCCMatrix = array2d;
        }

        /// <summary>
        /// This calls the native teardown on _cpp. Nothing here tracks whether it has already run,
        /// so a second Dispose would call it again.
        /// </summary>
        public void Dispose()
        {
            _CalibrationAlgo_Destructor(ref _cpp);
        }
    }
}

/*
 * Wraps a native C++ calibration object from ColorExpertDLL.dll that computes color differences,
 * white balance, gamut mapping and color luminance. The managed struct _cpp holds the whole object
 * state. Every call copies _cpp into a NativeBlock in unmanaged memory and passes it as the this
 * pointer. The memory is then read back into _cpp and freed, so native state lasts between calls
 * only through _cpp. Routines that take a CSpotData also get a second block for it, which is read
 * back after _cpp. The threshold properties and the spotData accessor touch only _cpp, and native
 * code sees their values on the next call.
 */
using System;
using System.Runtime.InteropServices;

namespace ColorExpertLED.Quavilor
{
    public class CalibrationAlgo : IDisposable
    {
        /// <summary>
        /// This struct is copied to unmanaged memory as the C++ "this" pointer on every ThisCall
        /// import (see NativeBlock), so its layout has to stay the same as the native object. The
        /// threshold properties and SpotData live here.
        /// </summary>
        private __CalibrationAlgo _cpp;

        /// <summary>
        /// Returns a reference into _cpp, not a copy, so callers can pass it by ref to the
        /// CSpotData routines below and see their results in this object. TransformSpotData runs on
        /// every get, before the reference is handed out.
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
        /// mangled C++ names; under Mono the exe's config maps each one (dllentry) to an extern "C"
        /// symbol of libColorExpertDLL.so.
        /// </summary>
        [DllImport(@"ColorExpertDLL.dll", EntryPoint = "??0CCalibrationAlgo@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
        private static extern int _CalibrationAlgo_Constructor(IntPtr ths);

        /// <summary>
        /// Measured, Ref and RefW are passed by reference as CIE structs and go through the
        /// runtime's own struct marshaling, not through NativeBlock.
        /// </summary>
        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calc_DeltaE@CCalibrationAlgo@@QAENPAU_CIE@@00@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _Calc_DeltaE(IntPtr ths, ref CIE Measured, ref CIE Ref, ref CIE RefW);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CIE1976_duv@CCalibrationAlgo@@QAENNNNN@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _CIE1976_duv(IntPtr ths, double x1, double y1, double x2, double y2);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?LuminaceRatio@CCalibrationAlgo@@QAENNN@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern double _LuminaceRatio(IntPtr ths, double Y, double RefY);

        /// <summary>
        /// The three matrices use the runtime's default array marshaling and are not part of any
        /// NativeBlock.
        /// </summary>
        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CommonMatrix@CCalibrationAlgo@@QAEXQAY02N00@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _CommonMatrix(IntPtr ths, double[,] WBCCMatrix, double[,] PrimaryColorCCMatrix, double[,] CCMatrix);

        /// <summary>
        /// spotData is a raw pointer here, so the wrappers build a second NativeBlock from a
        /// CSpotData rather than relying on struct marshaling.
        /// </summary>
        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_WhiteBalance@CCalibrationAlgo@@QAEXPAU_CSpotData@@PANH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_WhiteBalance(IntPtr ths, IntPtr spotData, double[] tg_w, int nIteration);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?CheckThreshold@CCalibrationAlgo@@QAEXPAU_CSpotData@@PANH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _CheckThreshold(IntPtr ths, IntPtr spotData, double[] tg, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_GamutMapping@CCalibrationAlgo@@QAEXPAU_CSpotData@@PAN11HH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_GamutMapping(IntPtr ths, IntPtr SpotData, double[] tg_r, double[] tg_g, double[] tg_b, int nIteration, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "?Calibration_ColorLuminance@CCalibrationAlgo@@QAEXPAU_CSpotData@@NH@Z", CallingConvention = CallingConvention.ThisCall)]
        private static extern void _Calibration_ColorLuminance(IntPtr ths, IntPtr SpotData, double Gain, int Color);

        [DllImport("ColorExpertDLL.dll", EntryPoint = "??1CCalibrationAlgo@@QAE@XZ", CallingConvention = CallingConvention.ThisCall)]
        private static extern int _CalibrationAlgo_Destructor(IntPtr ths);

        /// <summary>
        /// Each threshold property reads or writes only the managed copy in _cpp. Native code sees
        /// a new value on the next call, when NativeBlock copies _cpp out again.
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
        /// <summary>
        /// The three RGB thresholds follow the four White ones in _cpp, and NativeBlock.Fields
        /// copies them in that same order.
        /// </summary>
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

        public CalibrationAlgo()
        {
            // SpotData starts as a fresh struct with null arrays. NativeBlock sends those nulls as
            // zeros, so the native constructor gets a fully written block.
            _cpp = new __CalibrationAlgo();
            _cpp.SpotData = new CSpotData();
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                _CalibrationAlgo_Constructor(ths.Ptr);
                // Read back replaces every null array with a new one, so after this line each
                // array in _cpp is allocated and holds what the native constructor left in the
                // block.
                ths.ReadBack(ref _cpp);
            }
            // The SpotData arrays are then swapped for new zero arrays, so whatever the native
            // constructor wrote into them is dropped. The SpotData scalars and Booleans, and the
            // arrays outside SpotData, keep their read-back values.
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

        public double Calc_DeltaE(ref CIE Measured, ref CIE Ref, ref CIE RefW)
        {
            // The native object exists only for this call: _cpp is copied out, used as this, and
            // the block is freed when the using ends.
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                double deltaE = _Calc_DeltaE(ths.Ptr, ref Measured, ref Ref, ref RefW);
                // Reading back before returning keeps any members the native routine changed in
                // _cpp, so later calls start from them.
                ths.ReadBack(ref _cpp);
                return deltaE;
            }
        }

        public double CIE1976_duv(double x1, double y1, double x2, double y2)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                // The four coordinates go by value, and only the object state round-trips through
                // the block.
                double duv = _CIE1976_duv(ths.Ptr, x1, y1, x2, y2);
                ths.ReadBack(ref _cpp);
                return duv;
            }
        }

        public double LuminaceRatio(double Y, double RefY)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                // Y and RefY go by value, and the ratio comes back as the return value.
                double ratio = _LuminaceRatio(ths.Ptr, Y, RefY);
                ths.ReadBack(ref _cpp);
                return ratio;
            }
        }

        public void CommonMatrix(double[,] WBCCMatrix, double[,] PrimaryColorCCMatrix, double[,] CCMatrix)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                _CommonMatrix(ths.Ptr, WBCCMatrix, PrimaryColorCCMatrix, CCMatrix);
                // Only _cpp is read back here; the three matrix arguments are handled by the
                // runtime, not by a block.
                ths.ReadBack(ref _cpp);
            }
        }

        /// <summary>
        /// spotData is passed by ref and can be changed by the native routine. nIteration is passed
        /// through unchanged. _cpp is read back first and spotData last, so when spotData is
        /// _cpp.SpotData itself (the usual caller) the native changes to it are what remain.
        /// </summary>
        public void Calibration_WhiteBalance(ref CSpotData spotData, double[] tg_w, int nIteration)
        {
            // Two blocks are built. The first holds the object, with its own embedded SpotData at
            // offset 0. The second holds the spotData argument. The using frees both.
            using (NativeBlock ths = new NativeBlock(ref _cpp), spot = new NativeBlock(ref spotData))
            {
                // tg_w and nIteration go to the native routine unchanged, next to the two block
                // pointers.
                _Calibration_WhiteBalance(ths.Ptr, spot.Ptr, tg_w, nIteration);
                ths.ReadBack(ref _cpp);
                spot.ReadBack(ref spotData);
            }
        }

        public void CheckThreshold(ref CSpotData spotData, double[] tg, int Color)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp), spot = new NativeBlock(ref spotData))
            {
                // tg and Color are passed straight through; the threshold results reach managed
                // code through the two read-backs below.
                _CheckThreshold(ths.Ptr, spot.Ptr, tg, Color);
                ths.ReadBack(ref _cpp);
                spot.ReadBack(ref spotData);
            }
        }

        public void Calibration_GamutMapping(ref CSpotData spotData, double[] tg_r, double[] tg_g, double[] tg_b, int nIteration, int Color)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp), spot = new NativeBlock(ref spotData))
            {
                // The three target arrays, nIteration and Color go through unchanged, in the same
                // order as the import.
                _Calibration_GamutMapping(ths.Ptr, spot.Ptr, tg_r, tg_g, tg_b, nIteration, Color);
                ths.ReadBack(ref _cpp);
                spot.ReadBack(ref spotData);
            }
        }

        public void Calibration_ColorLuminance(ref CSpotData spotData, double Gain, int Color)
        {
            using (NativeBlock ths = new NativeBlock(ref _cpp), spot = new NativeBlock(ref spotData))
            {
                // Gain goes by value. As in the other CSpotData routines, _cpp is read back before
                // spotData.
                _Calibration_ColorLuminance(ths.Ptr, spot.Ptr, Gain, Color);
                ths.ReadBack(ref _cpp);
                spot.ReadBack(ref spotData);
            }
        }

        static void TransformSpotData(ref CSpotData spot)
        {
            // Only the first dimension is checked. A [3,3] array, which the constructor and
            // NativeBlock both create, has GetLength(0) of 3, so the spot data comes back
            // unchanged.
            if (spot.m_Inv_DXYZ.GetLength(0) < 9)
            {
                return;
            }

            // One 9-element buffer is reused for all five matrices. A new array2d is made for
            // each, so no two matrices end up sharing one array.
            double[] spotdataArray = new double[9];
            double[,] array2d = new double[3, 3];

            //m_Inv_DXYZ
            Array.Copy(spot.m_Inv_DXYZ, spotdataArray, 9);
            // Each matrix in turn is copied into the buffer and then replaced by the array2d
            // filled from it.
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

        public void Dispose()
        {
            // The destructor runs on a fresh copy of _cpp. Nothing is read back, since the block
            // is freed right after, so _cpp keeps its last values.
            using (NativeBlock ths = new NativeBlock(ref _cpp))
            {
                _CalibrationAlgo_Destructor(ths.Ptr);
            }
        }

        /// <summary>
        /// Mono aborts on the double[,] ByValArray fields of __CalibrationAlgo and CSpotData, so
        /// they are copied by hand to unmanaged memory and back, field by field in declared order:
        /// Pack 1, Boolean as a 4-byte int, double[] as 3 doubles, double[,] as 9 doubles row by
        /// row. A null array is sent as zeros; read back fills the arrays in place (a new one
        /// when null or too small), so copies of the struct that share them see the result too.
        /// </summary>
        private sealed class NativeBlock : IDisposable
        {
            /// <summary>
            /// Counted in Fields order: 8 three-value vectors, 5 nine-value matrices, 8 more
            /// vectors and 16 scalar doubles make 109 doubles (872 bytes). Four Booleans at 4 bytes
            /// each bring the total to 888.
            /// </summary>
            const int SpotDataSize = (8 * 3 + 5 * 9 + 8 * 3 + 16) * 8 + 4 * 4;            // 888 bytes
            /// <summary>
            /// The object adds 40 doubles after its embedded SpotData: 9, 3, 3, 9 and 9 values plus
            /// the 7 thresholds. That gives 888 + 320.
            /// </summary>
            const int CalibrationAlgoSize = SpotDataSize + (9 + 3 + 3 + 9 + 9 + 7) * 8;   // 1208 bytes

            public readonly IntPtr Ptr;
            /// <summary>
            /// Byte position of the next field. It only grows during a pass, and the layout matches
            /// only if a pass ends exactly at the block size.
            /// </summary>
            int offset;
            /// <summary>
            /// Starts in write mode for the copy made by the constructor. ReadBack switches to read
            /// mode for good, so a block is copied out once but can be read back any number of
            /// times.
            /// </summary>
            bool write = true;

            public NativeBlock(ref __CalibrationAlgo ths)
            {
                // AllocHGlobal memory is not zeroed. Fields then writes the whole block, with
                // nulls written as zeros.
                Ptr = Marshal.AllocHGlobal(CalibrationAlgoSize);
                Fields(ref ths);
            }

            public NativeBlock(ref CSpotData spot)
            {
                Ptr = Marshal.AllocHGlobal(SpotDataSize);
                Fields(ref spot);
            }

            /// <summary>
            /// Resetting offset to 0 replays the same field order, so a block must be read back
            /// into the same struct type it was built from.
            /// </summary>
            public void ReadBack(ref __CalibrationAlgo ths) { offset = 0; write = false; Fields(ref ths); }

            public void ReadBack(ref CSpotData spot) { offset = 0; write = false; Fields(ref spot); }

            public void Dispose() { Marshal.FreeHGlobal(Ptr); }

            void Fields(ref __CalibrationAlgo c)
            {
                // SpotData goes first, so the object's block begins with its 888-byte SpotData and
                // the remaining 40 doubles start at offset 888.
                Fields(ref c.SpotData);
                Field(ref c.TEST_CC); Field(ref c.m_Theoretical_TW); Field(ref c.m_Theoretical_TB);
                Field(ref c.m_Inv_DXYZ); Field(ref c.m_DXYZ);
                Field(ref c.White_LvRatio_TH); Field(ref c.White_Lv_TH); Field(ref c.White_Deltauv_TH); Field(ref c.White_DeltaE_TH);
                Field(ref c.RGB_LvRatio_TH); Field(ref c.RGB_Deltauv_TH); Field(ref c.RGB_DeltaE_TH);
            }

            void Fields(ref CSpotData s)
            {
                Field(ref s.R_XYZ); Field(ref s.G_XYZ); Field(ref s.B_XYZ); Field(ref s.W_XYZ);
                Field(ref s.R_xyY); Field(ref s.G_xyY); Field(ref s.B_xyY); Field(ref s.W_xyY);
                Field(ref s.m_Inv_DXYZ); Field(ref s.m_DXYZ);
                Field(ref s.CCMatrix); Field(ref s.WBCCMatrix); Field(ref s.PrimaryColorCCMatrix);
                Field(ref s.W_Theoretical_TW); Field(ref s.R_Theoretical_TW); Field(ref s.G_Theoretical_TW); Field(ref s.B_Theoretical_TW);
                Field(ref s.W_new_TW); Field(ref s.R_new_TW); Field(ref s.G_new_TW); Field(ref s.B_new_TW);
                Field(ref s.R_DeltaE); Field(ref s.G_DeltaE); Field(ref s.B_DeltaE); Field(ref s.W_DeltaE);
                Field(ref s.R_Deltauv); Field(ref s.G_Deltauv); Field(ref s.B_Deltauv); Field(ref s.W_Deltauv);
                Field(ref s.R_LvRatio); Field(ref s.G_LvRatio); Field(ref s.B_LvRatio); Field(ref s.W_LvRatio);
                Field(ref s.R_LvDiff); Field(ref s.G_LvDiff); Field(ref s.B_LvDiff); Field(ref s.W_LvDiff);
                Field(ref s.Done_R_Correction); Field(ref s.Done_G_Correction); Field(ref s.Done_B_Correction); Field(ref s.Done_W_Correction);
            }

            void Field(ref double[] a)
            {
                // In read mode a null or short vector is replaced first, because Doubles fills it
                // in place. A longer array is kept, and only its first 3 values change.
                if (!write && (a == null || a.Length < 3)) a = new double[3];
                Doubles(a, 3);
            }

            void Field(ref double[,] a)
            {
                // Matrices follow the same rule, keyed on total length: a [3,3] array has Length 9
                // and is filled in place.
                if (!write && (a == null || a.Length < 9)) a = new double[3, 3];
                Doubles(a, 9);
            }

            // Buffer.BlockCopy takes a double[,] in its row-major order.
            void Doubles(Array a, int n)
            {
                // On write, a shorter or null array leaves the rest of v at zero. For example, a
                // 2-element vector sends its 2 values and then a 0. A longer array sends only its
                // first n.
                double[] v = new double[n];
                if (write)
                {
                    if (a != null) Buffer.BlockCopy(a, 0, v, 0, 8 * Math.Min(n, a.Length));
                    Marshal.Copy(v, 0, Ptr + offset, n);
                }
                else
                {
                    Marshal.Copy(Ptr + offset, v, 0, n);
                    // BlockCopy counts bytes, 8 per double, so this overwrites the first n values
                    // of a in row order.
                    Buffer.BlockCopy(v, 0, a, 0, 8 * n);
                }
                // Each vector advances the offset by 24 bytes and each matrix by 72.
                offset += 8 * n;
            }

            void Field(ref double d)
            {
                // The double is moved as its 64-bit pattern, so the value is copied exactly,
                // without any conversion.
                if (write) Marshal.WriteInt64(Ptr, offset, BitConverter.DoubleToInt64Bits(d));
                else d = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Ptr, offset));
                offset += 8;
            }

            void Field(ref bool b)
            {
                // Booleans take 4 bytes: true is written as 1, and any nonzero value reads back as
                // true.
                if (write) Marshal.WriteInt32(Ptr, offset, b ? 1 : 0);
                else b = Marshal.ReadInt32(Ptr, offset) != 0;
                offset += 4;
            }
        }
    }
}

/*
 * Holds color measurement and calibration values as plain structs. CIE keeps one color as XYZ,
 * chromaticity xyz and Lab. CSpotData and __CalibrationAlgo use sequential layout with 1-byte
 * packing and fixed-size inline arrays, so each marshals as one contiguous block whose offsets
 * follow field order. __CalibrationAlgo embeds a whole CSpotData at its start and adds matrices
 * and thresholds after it.
 */
using System;
using System.Runtime.InteropServices;

namespace ColorExpertLED.Quavilor
{
    /// <summary>
    /// Nothing here keeps the XYZ, xyz and Lab fields consistent with each other, so whoever fills
    /// one must fill every field that is later read.
    /// </summary>
    public struct CIE
    {
        public double X;//XYZ
        public double Y;
        public double Z;
        public double x;
        public double y;//==> chrmatic coordination
        public double z;
        public double L;//Lab
        public double a;
        public double b;
    };
    
    /// <summary>
    /// Pack = 1 removes padding, so every field sits right after the previous one; reordering,
    /// adding or resizing a field shifts all later offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CSpotData
    {
        /// <summary>
        /// ByValArray places the array inline with exactly SizeConst elements, here 3 doubles (24
        /// bytes) per color triple.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] R_XYZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] G_XYZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] B_XYZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] W_XYZ;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] R_xyY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] G_xyY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] B_xyY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] W_xyY;

        /// <summary>
        /// A 3x3 matrix is declared as a two-dimensional array but marshaled as 9 inline doubles,
        /// 72 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] m_Inv_DXYZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] m_DXYZ;

        //CC Matrix
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] CCMatrix;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] WBCCMatrix;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] PrimaryColorCCMatrix;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] W_Theoretical_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] R_Theoretical_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] G_Theoretical_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] B_Theoretical_TW;

        //new Theo3d
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] W_new_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] R_new_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] G_new_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] B_new_TW;

        /// <summary>
        /// These per-channel scalars keep the R, G, B, W order used by the array groups above.
        /// </summary>
        public Double R_DeltaE;
        public Double G_DeltaE;
        public Double B_DeltaE;
        public Double W_DeltaE;

        public Double R_Deltauv;
        public Double G_Deltauv;
        public Double B_Deltauv;
        public Double W_Deltauv;

        public Double R_LvRatio;
        public Double G_LvRatio;
        public Double B_LvRatio;
        public Double W_LvRatio;

        public Double R_LvDiff;
        public Double G_LvDiff;
        public Double B_LvDiff;
        public Double W_LvDiff;

        /// <summary>
        /// Without a MarshalAs override, each Boolean field is marshaled as a 4-byte Win32 BOOL,
        /// not one byte.
        /// </summary>
        public Boolean Done_R_Correction;
        public Boolean Done_G_Correction;
        public Boolean Done_B_Correction;
        public Boolean Done_W_Correction;
    };


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct __CalibrationAlgo
    {
        /// <summary>
        /// The nested CSpotData is laid out inline, so every field below starts after its full
        /// size; m_Inv_DXYZ and m_DXYZ here are separate fields from the ones inside SpotData.
        /// </summary>
        public CSpotData SpotData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] TEST_CC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] m_Theoretical_TW;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Double[] m_Theoretical_TB;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] m_Inv_DXYZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public Double[,] m_DXYZ;
        /// <summary>
        /// Limits for white and for the R, G, B channels, each a plain 8-byte double with no range
        /// check here.
        /// </summary>
        public double White_LvRatio_TH;
        public double White_Lv_TH;
        public double White_Deltauv_TH;
        public double White_DeltaE_TH;
        public double RGB_LvRatio_TH;
        public double RGB_Deltauv_TH;
        public double RGB_DeltaE_TH;

    };

}

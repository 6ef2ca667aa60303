/*
 * Checks CalibrationAlgo against values worked out by hand, and each test builds its own instance
 * so no spotData carries over between tests. Panel turns gains into XYZ, and Target turns XYZ into
 * the {x, y, Lv} targets the algorithm takes. NewAlgo loads the primaries so the solving steps see
 * M. The white-balance and gamut tests first call a step with index 0, working from the target
 * alone. They then feed a measured XYZ built as M·(solution + e) and call the step with index 1,
 * expecting it to take e back off.
 */
using System;
using ColorExpertLED.Quavilor;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>
    /// CalibrationAlgo through the native libColorExpertDLL.so (Mono dllmap in the exe's config),
    /// on numbers worked out by hand. The panel model is linear: XYZ = M · rgb, with M's columns
    /// the primaries R, G, B below.
    /// </summary>
    public class CalibrationAlgoTests
    {
        /// <summary>
        /// Absolute tolerance for every double comparison made through AssertVector and the Tol
        /// overloads of Assert.Equal.
        /// </summary>
        const double Tol = 1e-9;
        /// <summary>
        /// Each array is one column of M: the XYZ that one primary gives at full drive, so
        /// Panel({1, 0, 0}) returns R itself.
        /// </summary>
        static readonly double[] R = { 40, 20, 2 }, G = { 30, 60, 10 }, B = { 20, 10, 100 };

        // M · v
        static double[] Panel(double[] v)
        {
            double[] o = new double[3];
            // Row i of M·v sums each primary's i-th component weighted by its gain, e.g. X of
            // (0.8, 0.9, 0.7) is 40·0.8 + 30·0.9 + 20·0.7 = 73.
            for (int i = 0; i < 3; i++) o[i] = R[i] * v[0] + G[i] * v[1] + B[i] * v[2];
            return o;
        }

        // {x, y, Lv} of an XYZ
        static double[] Target(double[] xyz)
        {
            double sum = xyz[0] + xyz[1] + xyz[2];
            // x = X/sum, y = Y/sum and Lv = Y, so T = (73, 77, 80.6) gives sum 230.6 and Lv 77.
            return new[] { xyz[0] / sum, xyz[1] / sum, xyz[1] };
        }

        /// <summary>
        /// Copies three values into the existing array instead of assigning a new one.
        /// </summary>
        static void Set(double[] to, double[] from) { Array.Copy(from, to, 3); }

        static void AssertVector(double[] expected, double[] actual)
        {
            // Compares the three components one by one, each within Tol.
            for (int i = 0; i < 3; i++) Assert.Equal(expected[i], actual[i], Tol);
        }

        static CalibrationAlgo NewAlgo()
        {
            CalibrationAlgo algo = new CalibrationAlgo();
            // Only the three primaries are loaded; every other field of spotData keeps what the
            // constructor gave it.
            Set(algo.spotData.R_XYZ, R); Set(algo.spotData.G_XYZ, G); Set(algo.spotData.B_XYZ, B);
            return algo;
        }

        [Fact]
        public void DeltaE_WritesLabBack_AndDuvAndLuminanceRatio()
        {
            CalibrationAlgo algo = new CalibrationAlgo();
            CIE white = new CIE { X = 80, Y = 100, Z = 120 };
            // X/Xn = 1, Y/Yn = 0.125, Z/Zn = 0 (linear branch: f = 4/29)
            CIE measured = new CIE { X = 80, Y = 12.5, Z = 0 };
            // ratios 0.125, 0.125, 0.216: f = 0.5, 0.5, 0.6
            CIE reference = new CIE { X = 10, Y = 12.5, Z = 25.92 };

            // Both CIE values go by ref: L, a and b are read back from them below, so the call
            // must write Lab into measured and reference as well as returning ΔE.
            double dE = algo.Calc_DeltaE(ref measured, ref reference, ref white);

            Assert.Equal(42, measured.L, Tol);
            Assert.Equal(250, measured.a, Tol);
            Assert.Equal(200 * (0.5 - 4.0 / 29), measured.b, Tol);
            Assert.Equal(42, reference.L, Tol);
            Assert.Equal(0, reference.a, Tol);
            Assert.Equal(-20, reference.b, Tol);
            // ΔE is the plain Euclidean distance in Lab: ΔL = 0, Δa = 250 and Δb = 200·(0.5 −
            // 4/29) + 20.
            Assert.Equal(Math.Sqrt(250 * 250 + Math.Pow(200 * (0.5 - 4.0 / 29) + 20, 2)), dE, Tol);

            // (1/3, 1/3): u'v' = (4/19, 9/19); (0.5, 0.25): u'v' = (0.4, 0.45)
            double duv = algo.CIE1976_duv(1.0 / 3, 1.0 / 3, 0.5, 0.25);
            // The expected values follow u' = 4x/(−2x + 12y + 3) and v' = 9y/(−2x + 12y + 3); for
            // (0.5, 0.25) the denominator is 5.
            Assert.Equal(Math.Sqrt(Math.Pow(0.4 - 4.0 / 19, 2) + Math.Pow(0.45 - 9.0 / 19, 2)), duv, Tol);
            // Identical chromaticities give a distance of 0.
            Assert.Equal(0, algo.CIE1976_duv(0.3, 0.3, 0.3, 0.3), Tol);

            // The ratio is (measured − target)/target, so a dimmer reading is negative: (90 −
            // 100)/100 = −0.1.
            Assert.Equal(-0.1, algo.LuminaceRatio(90, 100), Tol);
            Assert.Equal(0.25, algo.LuminaceRatio(125, 100), Tol);
        }

        [Fact]
        public void CheckThreshold_WhitePassesAndFails()
        {
            CalibrationAlgo algo = new CalibrationAlgo();
            algo.White_DeltaE_TH = 1; algo.White_Deltauv_TH = 0.003; algo.White_LvRatio_TH = 0.02; algo.White_Lv_TH = 2;
            double[] tg = { 1.0 / 3, 1.0 / 3, 100 };   // XYZ (100, 100, 100)

            Set(algo.spotData.W_XYZ, new double[] { 100, 100, 100 });
            // Index 3 judges white: the W_ metrics are computed from W_XYZ against tg, then
            // Done_W_Correction is set.
            algo.CheckThreshold(ref algo.spotData, tg, 3);
            Assert.True(algo.spotData.Done_W_Correction);
            Assert.Equal(0, algo.spotData.W_DeltaE, Tol);
            Assert.Equal(0, algo.spotData.W_Deltauv, Tol);
            Assert.Equal(0, algo.spotData.W_LvRatio, Tol);
            Assert.Equal(0, algo.spotData.W_LvDiff, Tol);

            // 5 % too bright: same chromaticity, L* = 116·1.05^(1/3) − 16, a* = b* = 0
            Set(algo.spotData.W_XYZ, new double[] { 105, 105, 105 });
            algo.CheckThreshold(ref algo.spotData, tg, 3);
            Assert.False(algo.spotData.Done_W_Correction);
            // The target white has L* = 100 and the measured white 116·1.05^(1/3) − 16 ≈ 101.90,
            // so ΔE ≈ 1.90 > 1. The ratio 0.05 > 0.02 and the difference 5 > 2 also exceed their
            // thresholds, while Δuv stays 0.
            Assert.Equal(116 * Math.Pow(1.05, 1.0 / 3) - 116, algo.spotData.W_DeltaE, Tol);
            Assert.Equal(0, algo.spotData.W_Deltauv, Tol);
            Assert.Equal(0.05, algo.spotData.W_LvRatio, Tol);
            Assert.Equal(5, algo.spotData.W_LvDiff, Tol);
            // the thresholds travelled to the native side and back unchanged
            Assert.Equal(0.003, algo.White_Deltauv_TH);
        }

        [Fact]
        public void CheckThreshold_PrimaryJudgesTheMetricsSet()
        {
            CalibrationAlgo algo = new CalibrationAlgo();
            algo.RGB_DeltaE_TH = 2; algo.RGB_Deltauv_TH = 0.003; algo.RGB_LvRatio_TH = 0.02;
            double[] tg = { 0.64, 0.33, 1 };

            // These metrics are written directly, so index 1 judges the stored G_ values rather
            // than computing them from an XYZ: 1.5 < 2, |−0.002| < 0.003 and |−0.01| < 0.02.
            algo.spotData.G_DeltaE = 1.5; algo.spotData.G_Deltauv = -0.002; algo.spotData.G_LvRatio = -0.01;
            algo.CheckThreshold(ref algo.spotData, tg, 1);
            Assert.True(algo.spotData.Done_G_Correction);
            // Judging green leaves the red and blue flags untouched.
            Assert.False(algo.spotData.Done_R_Correction);
            Assert.False(algo.spotData.Done_B_Correction);

            algo.spotData.G_LvRatio = -0.03;
            algo.CheckThreshold(ref algo.spotData, tg, 1);
            // −0.03 fails even though it is below 0.02, so magnitudes are compared, not signed
            // values.
            Assert.False(algo.spotData.Done_G_Correction);
        }

        [Fact]
        public void WhiteBalance_OneStepOnLinearModel_ThenCorrectsFromMeasuredWhite()
        {
            CalibrationAlgo algo = NewAlgo();
            algo.White_DeltaE_TH = 0.5; algo.White_Deltauv_TH = 0.001; algo.White_LvRatio_TH = 0.01; algo.White_Lv_TH = 0.5;
            // gains (0.8, 0.9, 0.7) give T = M·g = (73, 77, 80.6)
            double[] T = { 73, 77, 80.6 };
            double[] tg = Target(T);

            // Step 0 needs no measured white: with M known, the gains are M⁻¹·T.
            algo.Calibration_WhiteBalance(ref algo.spotData, tg, 0);
            CSpotData s = algo.spotData;
            // T is rebuilt from (x, y, Lv) as X = x·Lv/y, Y = Lv, Z = (1 − x − y)·Lv/y.
            AssertVector(T, s.W_Theoretical_TW);
            // m_DXYZ[row, column] = component of primary: [0, 1] is G's X = 30, and [2, 2] is B's
            // Z = 100.
            Assert.Equal(30, s.m_DXYZ[0, 1], Tol);    // primaries as columns
            Assert.Equal(100, s.m_DXYZ[2, 2], Tol);
            // The gains sit on the diagonal of WBCCMatrix; the off-diagonal entries are expected
            // to be exactly 0.
            double[] g = { s.WBCCMatrix[0, 0], s.WBCCMatrix[1, 1], s.WBCCMatrix[2, 2] };
            AssertVector(new[] { 0.8, 0.9, 0.7 }, g);
            Assert.Equal(0, s.WBCCMatrix[0, 1]);
            Assert.Equal(0, s.WBCCMatrix[2, 0]);

            // the wall shows M·g: on target at once
            Set(algo.spotData.W_XYZ, Panel(g));
            algo.CheckThreshold(ref algo.spotData, tg, 3);
            Assert.True(algo.spotData.Done_W_Correction);

            // a white measured at M·(g + e), e = (0.05, -0.1, 0.02), i.e. (72.4, 72.2, 81.7):
            // the next step takes e off the gains
            Set(algo.spotData.W_XYZ, new[] { 72.4, 72.2, 81.7 });
            // The white is M·(0.85, 0.8, 0.72), so the expected gains are g − e: 0.8 − 0.05, 0.9 +
            // 0.1 and 0.7 − 0.02.
            algo.Calibration_WhiteBalance(ref algo.spotData, tg, 1);
            AssertVector(new[] { 0.75, 1.0, 0.68 },
                new[] { algo.spotData.WBCCMatrix[0, 0], algo.spotData.WBCCMatrix[1, 1], algo.spotData.WBCCMatrix[2, 2] });
        }

        [Fact]
        public void GamutMapping_ChangesOnlyTheColumnOfTheColour_WithThePanelWhiteBalanceTook()
        {
            CalibrationAlgo algo = NewAlgo();
            // targets M·(0.4, 0.1, 0.05), M·(0.1, 0.8, 0.05), M·(0, 0.1, 0.9); white = their sum
            // = M·(0.5, 1, 1), so white balance gives the gains (0.5, 1, 1) and takes M
            double[] tR = { 20, 14.5, 6.8 }, tG = { 29, 50.5, 13.2 }, tB = { 21, 15, 91 };
            // Step 0 of white balance sets the gains to (0.5, 1, 1), the values the red column
            // check below depends on.
            algo.Calibration_WhiteBalance(ref algo.spotData, Target(new double[] { 70, 80, 111 }), 0);
            double[,] P = algo.spotData.PrimaryColorCCMatrix;
            // Only the diagonal is set; the off-diagonal entries checked below are expected to
            // stay 0.
            P[0, 0] = 1; P[1, 1] = 1; P[2, 2] = 1;

            // red is measured without its gain 0.5: the column alone must show twice its target
            algo.Calibration_GamutMapping(ref algo.spotData, Target(tR), Target(tG), Target(tB), 0, 0);
            CSpotData s = algo.spotData;
            AssertVector(new[] { 40, 29, 13.6 }, s.R_Theoretical_TW);
            AssertVector(tG, s.G_Theoretical_TW);
            AssertVector(tB, s.B_Theoretical_TW);
            AssertVector(new[] { 0.8, 0.2, 0.1 }, new[] { s.PrimaryColorCCMatrix[0, 0], s.PrimaryColorCCMatrix[1, 0], s.PrimaryColorCCMatrix[2, 0] });
            AssertVector(new double[] { 0, 1, 0 }, new[] { s.PrimaryColorCCMatrix[0, 1], s.PrimaryColorCCMatrix[1, 1], s.PrimaryColorCCMatrix[2, 1] });
            AssertVector(new double[] { 0, 0, 1 }, new[] { s.PrimaryColorCCMatrix[0, 2], s.PrimaryColorCCMatrix[1, 2], s.PrimaryColorCCMatrix[2, 2] });

            // red measured at M·(c + e), e = (0.02, -0.01, 0.01): the column loses e
            Set(algo.spotData.R_XYZ, new[] { 40.7, 28.9, 14.54 });
            // With c = (0.8, 0.2, 0.1), R_XYZ is M·(0.82, 0.19, 0.11), and c − e gives (0.78,
            // 0.21, 0.09); green and blue keep their columns.
            algo.Calibration_GamutMapping(ref algo.spotData, Target(tR), Target(tG), Target(tB), 1, 0);
            s = algo.spotData;
            AssertVector(new[] { 0.78, 0.21, 0.09 }, new[] { s.PrimaryColorCCMatrix[0, 0], s.PrimaryColorCCMatrix[1, 0], s.PrimaryColorCCMatrix[2, 0] });
            AssertVector(new double[] { 0, 1, 0 }, new[] { s.PrimaryColorCCMatrix[0, 1], s.PrimaryColorCCMatrix[1, 1], s.PrimaryColorCCMatrix[2, 1] });
            AssertVector(new double[] { 0, 0, 1 }, new[] { s.PrimaryColorCCMatrix[0, 2], s.PrimaryColorCCMatrix[1, 2], s.PrimaryColorCCMatrix[2, 2] });

            // green starts while R_XYZ holds the corrected red: still solved with the panel's M
            algo.Calibration_GamutMapping(ref algo.spotData, Target(tR), Target(tG), Target(tB), 0, 1);
            s = algo.spotData;
            // Green's gain is 1, so its column is M⁻¹·tG without scaling.
            AssertVector(new[] { 0.1, 0.8, 0.05 }, new[] { s.PrimaryColorCCMatrix[0, 1], s.PrimaryColorCCMatrix[1, 1], s.PrimaryColorCCMatrix[2, 1] });
            // m_DXYZ[0, 0] stays R's X from the panel (40), not the 40.7 now in R_XYZ.
            Assert.Equal(40, s.m_DXYZ[0, 0], Tol);
        }

        [Fact]
        public void ColorLuminance_SetsTheDiagonalGain_AndCommonMatrixMultiplies()
        {
            CalibrationAlgo algo = new CalibrationAlgo();
            algo.spotData.PrimaryColorCCMatrix[0, 0] = 1;
            // The last argument picks the diagonal entry [2, 2], which is set to the gain; the
            // other entries keep 1 and 0.
            algo.Calibration_ColorLuminance(ref algo.spotData, 1.25, 2);
            Assert.Equal(1.25, algo.spotData.PrimaryColorCCMatrix[2, 2]);
            Assert.Equal(1, algo.spotData.PrimaryColorCCMatrix[0, 0]);
            Assert.Equal(0, algo.spotData.PrimaryColorCCMatrix[1, 1]);

            double[,] a = { { 1, 2, 0 }, { 0, 1, 3 }, { 4, 0, 1 } };
            double[,] b = { { 2, 0, 1 }, { 1, 1, 0 }, { 0, 2, 1 } };
            double[,] output = new double[3, 3];
            // The expected output is b·a, with the second argument on the left: entry [0, 0] is
            // 2·1 + 0·0 + 1·4 = 6.
            algo.CommonMatrix(a, b, output);
            // PrimaryColorCCMatrix × WBCCMatrix: the white gains act on the input first
            Assert.Equal(new double[,] { { 6, 4, 1 }, { 1, 3, 3 }, { 4, 2, 7 } }, output);
        }

        [Fact]
        public void Dispose_ReachesTheNativeDestructor()
        {
            CalibrationAlgo algo = NewAlgo();
            // Passes as long as Dispose returns without throwing.
            algo.Dispose();
        }

        [Fact]
        public void FloatCeil_KeepsAReadingAlreadyAtItsDecimals_AndRoundsTheRestUp()
        {
            // 12.34f and 0.3127f lie slightly above their decimals in binary
            MeasureResult_float m = new MeasureResult_float { lv = 12.34f, x = 0.3127f, y = 0.329f };
            // lv is rounded up to 2 decimals and x, y to 4, so 12.341 gives 12.35 and 0.31271
            // gives 0.3128.
            m.ceil();
            Assert.Equal(12.34f, m.lv);
            Assert.Equal(0.3127f, m.x);
            Assert.Equal(0.329f, m.y);

            m = new MeasureResult_float { lv = 12.341f, x = 0.31271f, y = 0.32901f };
            m.ceil();
            Assert.Equal(12.35f, m.lv);
            Assert.Equal(0.3128f, m.x);
            Assert.Equal(0.3291f, m.y);
        }
    }
}

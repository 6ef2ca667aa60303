// ColorExpertDLL: the colour calibration algorithm behind Quavilor/CalibrationAlgo.cs.
// Layouts follow GlobalVariable.cs: Pack 1, BOOL as a 4-byte int, 3x3 matrices row by row.
// Color: 0 red, 1 green, 2 blue, 3 white. Targets are {x, y, Lv}.
// Built with: g++ -shared -fPIC -O2 -o libColorExpertDLL.so CalibrationAlgo.cpp
#include <cmath>
#include <cstring>
#include <new>

typedef int BOOL;

#pragma pack(push, 1)
typedef struct _CIE
{
    double X, Y, Z;     // XYZ
    double x, y, z;     // chromaticity
    double L, a, b;     // Lab
} CIE;

typedef struct _CSpotData
{
    double R_XYZ[3], G_XYZ[3], B_XYZ[3], W_XYZ[3];
    double R_xyY[3], G_xyY[3], B_xyY[3], W_xyY[3];
    double m_Inv_DXYZ[3][3];
    double m_DXYZ[3][3];
    double CCMatrix[3][3];
    double WBCCMatrix[3][3];
    double PrimaryColorCCMatrix[3][3];
    double W_Theoretical_TW[3], R_Theoretical_TW[3], G_Theoretical_TW[3], B_Theoretical_TW[3];
    double W_new_TW[3], R_new_TW[3], G_new_TW[3], B_new_TW[3];
    double R_DeltaE, G_DeltaE, B_DeltaE, W_DeltaE;
    double R_Deltauv, G_Deltauv, B_Deltauv, W_Deltauv;
    double R_LvRatio, G_LvRatio, B_LvRatio, W_LvRatio;
    double R_LvDiff, G_LvDiff, B_LvDiff, W_LvDiff;
    BOOL Done_R_Correction, Done_G_Correction, Done_B_Correction, Done_W_Correction;
} CSpotData;

class CCalibrationAlgo
{
public:
    CSpotData SpotData;
    double TEST_CC[3][3];
    double m_Theoretical_TW[3];
    double m_Theoretical_TB[3];
    double m_Inv_DXYZ[3][3];
    double m_DXYZ[3][3];
    double White_LvRatio_TH;
    double White_Lv_TH;
    double White_Deltauv_TH;
    double White_DeltaE_TH;
    double RGB_LvRatio_TH;
    double RGB_Deltauv_TH;
    double RGB_DeltaE_TH;

    CCalibrationAlgo();
    ~CCalibrationAlgo() {}
    double Calc_DeltaE(CIE* Measured, CIE* Ref, CIE* RefW);
    double CIE1976_duv(double x1, double y1, double x2, double y2);
    double LuminaceRatio(double Y, double RefY);
    void CommonMatrix(double WBCCMatrix[3][3], double PrimaryColorCCMatrix[3][3], double CCMatrix[3][3]);
    void Calibration_WhiteBalance(CSpotData* spotData, double* tg_w, int nIteration);
    void CheckThreshold(CSpotData* spotData, double* tg, int Color);
    void Calibration_GamutMapping(CSpotData* SpotData, double* tg_r, double* tg_g, double* tg_b, int nIteration, int Color);
    void Calibration_ColorLuminance(CSpotData* SpotData, double Gain, int Color);

private:
    void SetPrimaries(CSpotData* spotData);
};
#pragma pack(pop)

static_assert(sizeof(CIE) == 72, "CIE layout");
static_assert(sizeof(CSpotData) == 888, "CSpotData layout");
static_assert(sizeof(CCalibrationAlgo) == 1208, "__CalibrationAlgo layout");

// xyY -> XYZ: X = x/y*Y, Z = (1-x-y)/y*Y.
static void xyY_to_XYZ(const double* xyY, double* XYZ)
{
    XYZ[0] = xyY[0] / xyY[1] * xyY[2];
    XYZ[1] = xyY[2];
    XYZ[2] = (1 - xyY[0] - xyY[1]) / xyY[1] * xyY[2];
}

static double LabF(double t)
{
    const double d = 6.0 / 29.0;
    return t > d * d * d ? std::cbrt(t) : t / (3 * d * d) + 4.0 / 29.0;
}

static void MulVec(const double m[3][3], const double* v, double* out)
{
    for (int r = 0; r < 3; r++)
        out[r] = m[r][0] * v[0] + m[r][1] * v[1] + m[r][2] * v[2];
}

// Inverse by cofactors; a singular matrix gives zeros.
static void Inverse(const double m[3][3], double inv[3][3])
{
    double c[3][3];
    for (int r = 0; r < 3; r++)
        for (int k = 0; k < 3; k++)
        {
            int r1 = (r + 1) % 3, r2 = (r + 2) % 3, k1 = (k + 1) % 3, k2 = (k + 2) % 3;
            c[r][k] = m[r1][k1] * m[r2][k2] - m[r1][k2] * m[r2][k1];
        }
    double det = m[0][0] * c[0][0] + m[0][1] * c[0][1] + m[0][2] * c[0][2];
    for (int r = 0; r < 3; r++)
        for (int k = 0; k < 3; k++)
            inv[r][k] = det != 0 ? c[k][r] / det : 0;
}

CCalibrationAlgo::CCalibrationAlgo()
    : SpotData(), TEST_CC(), m_Theoretical_TW(), m_Theoretical_TB(), m_Inv_DXYZ(), m_DXYZ(),
      White_LvRatio_TH(0), White_Lv_TH(0), White_Deltauv_TH(0), White_DeltaE_TH(0),
      RGB_LvRatio_TH(0), RGB_Deltauv_TH(0), RGB_DeltaE_TH(0)
{
}

// CIE 1976 L*a*b* of Measured and Ref against RefW (written into both); returns delta E*ab.
double CCalibrationAlgo::Calc_DeltaE(CIE* Measured, CIE* Ref, CIE* RefW)
{
    CIE* c[2] = { Measured, Ref };
    for (int i = 0; i < 2; i++)
    {
        double fx = LabF(c[i]->X / RefW->X);
        double fy = LabF(c[i]->Y / RefW->Y);
        double fz = LabF(c[i]->Z / RefW->Z);
        c[i]->L = 116 * fy - 16;
        c[i]->a = 500 * (fx - fy);
        c[i]->b = 200 * (fy - fz);
    }
    double dL = Measured->L - Ref->L, da = Measured->a - Ref->a, db = Measured->b - Ref->b;
    return std::sqrt(dL * dL + da * da + db * db);
}

// Distance in CIE 1976 u'v'.
double CCalibrationAlgo::CIE1976_duv(double x1, double y1, double x2, double y2)
{
    double d1 = -2 * x1 + 12 * y1 + 3, d2 = -2 * x2 + 12 * y2 + 3;
    double du = 4 * x1 / d1 - 4 * x2 / d2;
    double dv = 9 * y1 / d1 - 9 * y2 / d2;
    return std::sqrt(du * du + dv * dv);
}

double CCalibrationAlgo::LuminaceRatio(double Y, double RefY)
{
    return (Y - RefY) / RefY;
}

// CCMatrix = PrimaryColorCCMatrix x WBCCMatrix: the white gains act on the input first.
void CCalibrationAlgo::CommonMatrix(double WBCCMatrix[3][3], double PrimaryColorCCMatrix[3][3], double CCMatrix[3][3])
{
    double out[3][3];
    for (int r = 0; r < 3; r++)
        for (int k = 0; k < 3; k++)
            out[r][k] = PrimaryColorCCMatrix[r][0] * WBCCMatrix[0][k]
                      + PrimaryColorCCMatrix[r][1] * WBCCMatrix[1][k]
                      + PrimaryColorCCMatrix[r][2] * WBCCMatrix[2][k];
    std::memcpy(CCMatrix, out, sizeof out);
}

// M = the panel's measured primaries as columns, taken at white-balance iteration 0 and kept here
// for the whole calibration (gamut mapping replaces R/G/B_XYZ with corrected readings); copied to
// the spot data too.
void CCalibrationAlgo::SetPrimaries(CSpotData* spotData)
{
    const double* primary[3] = { spotData->R_XYZ, spotData->G_XYZ, spotData->B_XYZ };
    for (int r = 0; r < 3; r++)
        for (int k = 0; k < 3; k++)
            m_DXYZ[r][k] = primary[k][r];
    Inverse(m_DXYZ, m_Inv_DXYZ);
    std::memcpy(spotData->m_DXYZ, m_DXYZ, sizeof m_DXYZ);
    std::memcpy(spotData->m_Inv_DXYZ, m_Inv_DXYZ, sizeof m_Inv_DXYZ);
}

// Gains g: iteration 0 g = M^-1 T, later g += M^-1 (T - measured white); WBCCMatrix = diag(g).
void CCalibrationAlgo::Calibration_WhiteBalance(CSpotData* spotData, double* tg_w, int nIteration)
{
    double T[3], d[3], g[3];
    xyY_to_XYZ(tg_w, T);
    std::memcpy(spotData->W_Theoretical_TW, T, sizeof T);
    std::memcpy(m_Theoretical_TW, T, sizeof T);

    if (nIteration == 0)
        SetPrimaries(spotData);
    for (int i = 0; i < 3; i++)
        d[i] = nIteration == 0 ? T[i] : T[i] - spotData->W_XYZ[i];
    MulVec(m_Inv_DXYZ, d, g);

    for (int r = 0; r < 3; r++)
        for (int k = 0; k < 3; k++)
            spotData->WBCCMatrix[r][k] = r != k ? 0 : (nIteration == 0 ? 0 : spotData->WBCCMatrix[r][r]) + g[r];
}

// White: computes and judges the W metrics against tg; R/G/B: judges the metrics the caller set.
void CCalibrationAlgo::CheckThreshold(CSpotData* spotData, double* tg, int Color)
{
    if (Color == 3)
    {
        const double* W = spotData->W_XYZ;
        CIE measured = {}, target = {}, white = {};
        double T[3];
        xyY_to_XYZ(tg, T);
        measured.X = W[0]; measured.Y = W[1]; measured.Z = W[2];
        target.X = T[0]; target.Y = T[1]; target.Z = T[2];
        white = target;
        double sum = W[0] + W[1] + W[2];

        spotData->W_DeltaE = Calc_DeltaE(&measured, &target, &white);
        spotData->W_Deltauv = CIE1976_duv(W[0] / sum, W[1] / sum, tg[0], tg[1]);
        spotData->W_LvRatio = LuminaceRatio(W[1], tg[2]);
        spotData->W_LvDiff = W[1] - tg[2];
        spotData->Done_W_Correction = std::fabs(spotData->W_DeltaE) <= White_DeltaE_TH
                                   && std::fabs(spotData->W_Deltauv) <= White_Deltauv_TH
                                   && std::fabs(spotData->W_LvRatio) <= White_LvRatio_TH
                                   && std::fabs(spotData->W_LvDiff) <= White_Lv_TH;
    }
    else if (Color >= 0 && Color < 3)
    {
        const double dE[3] = { spotData->R_DeltaE, spotData->G_DeltaE, spotData->B_DeltaE };
        const double duv[3] = { spotData->R_Deltauv, spotData->G_Deltauv, spotData->B_Deltauv };
        const double ratio[3] = { spotData->R_LvRatio, spotData->G_LvRatio, spotData->B_LvRatio };
        BOOL* done[3] = { &spotData->Done_R_Correction, &spotData->Done_G_Correction, &spotData->Done_B_Correction };
        *done[Color] = std::fabs(dE[Color]) <= RGB_DeltaE_TH
                    && std::fabs(duv[Color]) <= RGB_Deltauv_TH
                    && std::fabs(ratio[Color]) <= RGB_LvRatio_TH;
    }
}

// Target primaries scaled to sum to the white, each divided by its colour's white gain (the column
// is measured without the gains); only column Color of PrimaryColorCCMatrix changes:
// iteration 0 = M^-1 target, later += M^-1 (target - measured). M is the one white balance took.
void CCalibrationAlgo::Calibration_GamutMapping(CSpotData* SpotData, double* tg_r, double* tg_g, double* tg_b, int nIteration, int Color)
{
    if (Color < 0 || Color > 2)
        return;

    const double* tg[3] = { tg_r, tg_g, tg_b };
    double P[3][3], Pinv[3][3], s[3];
    for (int k = 0; k < 3; k++)
    {
        P[0][k] = tg[k][0] / tg[k][1];
        P[1][k] = 1;
        P[2][k] = (1 - tg[k][0] - tg[k][1]) / tg[k][1];
    }
    const double* W = SpotData->W_Theoretical_TW[1] != 0 ? SpotData->W_Theoretical_TW : SpotData->W_XYZ;
    Inverse(P, Pinv);
    MulVec(Pinv, W, s);
    double* theoretical[3] = { SpotData->R_Theoretical_TW, SpotData->G_Theoretical_TW, SpotData->B_Theoretical_TW };
    for (int k = 0; k < 3; k++)
        for (int r = 0; r < 3; r++)
            theoretical[k][r] = P[r][k] * s[k] / SpotData->WBCCMatrix[k][k];

    bool taken = false;
    for (int i = 0; i < 9; i++)
        taken = taken || m_DXYZ[i / 3][i % 3] != 0;
    if (!taken)
        SetPrimaries(SpotData);
    const double* measured[3] = { SpotData->R_XYZ, SpotData->G_XYZ, SpotData->B_XYZ };
    const double* target = theoretical[Color];
    double d[3], col[3];
    for (int i = 0; i < 3; i++)
        d[i] = nIteration == 0 ? target[i] : target[i] - measured[Color][i];
    MulVec(m_Inv_DXYZ, d, col);
    for (int r = 0; r < 3; r++)
        SpotData->PrimaryColorCCMatrix[r][Color] = (nIteration == 0 ? 0 : SpotData->PrimaryColorCCMatrix[r][Color]) + col[r];
}

void CCalibrationAlgo::Calibration_ColorLuminance(CSpotData* SpotData, double Gain, int Color)
{
    if (Color >= 0 && Color < 3)
        SpotData->PrimaryColorCCMatrix[Color][Color] = Gain;
}

// Entry points for Mono (mapped from the C# DllImport names in the exe's config); the object first.
extern "C"
{
    int CCalibrationAlgo_Constructor(CCalibrationAlgo* ths) { new (ths) CCalibrationAlgo(); return 0; }
    int CCalibrationAlgo_Destructor(CCalibrationAlgo* ths) { ths->~CCalibrationAlgo(); return 0; }
    double CCalibrationAlgo_Calc_DeltaE(CCalibrationAlgo* ths, CIE* Measured, CIE* Ref, CIE* RefW)
    { return ths->Calc_DeltaE(Measured, Ref, RefW); }
    double CCalibrationAlgo_CIE1976_duv(CCalibrationAlgo* ths, double x1, double y1, double x2, double y2)
    { return ths->CIE1976_duv(x1, y1, x2, y2); }
    double CCalibrationAlgo_LuminaceRatio(CCalibrationAlgo* ths, double Y, double RefY)
    { return ths->LuminaceRatio(Y, RefY); }
    void CCalibrationAlgo_CommonMatrix(CCalibrationAlgo* ths, double WBCCMatrix[3][3], double PrimaryColorCCMatrix[3][3], double CCMatrix[3][3])
    { ths->CommonMatrix(WBCCMatrix, PrimaryColorCCMatrix, CCMatrix); }
    void CCalibrationAlgo_Calibration_WhiteBalance(CCalibrationAlgo* ths, CSpotData* spotData, double* tg_w, int nIteration)
    { ths->Calibration_WhiteBalance(spotData, tg_w, nIteration); }
    void CCalibrationAlgo_CheckThreshold(CCalibrationAlgo* ths, CSpotData* spotData, double* tg, int Color)
    { ths->CheckThreshold(spotData, tg, Color); }
    void CCalibrationAlgo_Calibration_GamutMapping(CCalibrationAlgo* ths, CSpotData* SpotData, double* tg_r, double* tg_g, double* tg_b, int nIteration, int Color)
    { ths->Calibration_GamutMapping(SpotData, tg_r, tg_g, tg_b, nIteration, Color); }
    void CCalibrationAlgo_Calibration_ColorLuminance(CCalibrationAlgo* ths, CSpotData* SpotData, double Gain, int Color)
    { ths->Calibration_ColorLuminance(SpotData, Gain, Color); }
}

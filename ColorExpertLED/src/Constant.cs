using System;

namespace ColorExpertLED
{
    //색상 지칭
    public enum COLOR { RED, GREEN, BLUE, WHITE, BLACK, NONE };
    //SDK 버젼
    public enum SDK_TYPE { CA_SDK, CA_SDK2 };
    //보정 타입
    public enum CalibrationType { FIRST_CALIBRATION, SECOND_CALIBRATION, FIRST_CORRECTION, SECOND_CONRRECTION };

    //도면 레이아웃 리로드용
    public interface INeedImportLayout
    {
        /// <summary>
        /// Called once a layout import finishes, so the implementer can reload the drawing.
        /// </summary>
        void layoutLoadComplete();
        System.Windows.Forms.Form getForm();
        System.Windows.Forms.UserControl getControl();
    }

    public delegate void LiveViewImageUpdatedHandler(object sender, EventArgs e);

    /// <summary>
    /// Success is the only value meaning a usable match; each other value names the stage that
    /// failed, and callers branch on it.
    /// </summary>
    public enum FindTargetModuleResult 
    {
        /// <summary>
        /// 찾았음
        /// </summary>
        Success,
        /// <summary>
        /// 유닛 캐비넷과 일치하는 기준 모듈을 찾지 못함
        /// </summary>
        NotFoundRefModule,
        /// <summary>
        /// 캐비넷은 찾았으나 Target 위치(L,R,T,B)가 맞지 않음
        /// </summary>
        ModuleLayoutDiff, 
        /// <summary>
        /// 캐비넷 Path(경로) 가 맞지 않음
        /// </summary>
        CabinetLayoutDiff
    }
}

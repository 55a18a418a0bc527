using System.Resources;
using System.Runtime.InteropServices;

/// <summary>
/// How Form1 talks to the printer. Several names stand for the same value, so that every caller
/// keeps its own spelling.
/// </summary>
public enum Connection_t
{
    NOT_CONNECTED = 0,
    CONNECTION_NONE = NOT_CONNECTED,
    USB = 1,
    Usb = USB,
    CONNECTION_USB = USB,
    NET = 2,
    Net = NET,
    CONNECTION_NET = NET,
    NOT_LOADED = 3
}

/// <summary>
/// The media type code in bits 2 to 4 of the status word at offset 28 (Module1.GetMediaType).
/// </summary>
public enum MediaType_t
{
    MEDIA_TYPE_UNKNOWN = 0,
    MEDIA_TYPE_GAP = 1,
    MEDIA_TYPE_WEB_GAP = MEDIA_TYPE_GAP,
    MEDIA_TYPE_BLACKMARK = 2,
    MEDIA_TYPE_WEB_BLACKMARK = MEDIA_TYPE_BLACKMARK,
    MEDIA_TYPE_CONTINUOUS = 3,
    MEDIA_TYPE_WEB_ENDLESS = MEDIA_TYPE_CONTINUOUS,
    MEDIA_TYPE_ZFOLD = 4,
    MEDIA_TYPE_FOLDED = MEDIA_TYPE_ZFOLD,
    MEDIA_TYPE_CUTSHEET = 5,
    MEDIA_TYPE_SHEET = MEDIA_TYPE_CUTSHEET,
    CutSheet = MEDIA_TYPE_CUTSHEET
}

/// <summary>
/// The mechanism code in bits 5 to 7 of the status word at offset 28 (Module1.GetMechSkuType).
/// The sku numbers that changeSkuType sends are the same codes: 0 standard, 1 cutter, 6 peeler.
/// </summary>
public enum MechSkuType_t
{
    NONE = -1,
    MechSkuType_0 = 0,
    MechSkuType_1 = 1,
    MechSkuType_2 = 2,
    MechSkuType_3 = 3,
    MechSkuType_4 = 4,
    MechSkuType_5 = 5,
    MechSkuType_6 = 6,
    STANDARD = MechSkuType_0,
    MechSkuCJ2 = MechSkuType_0,
    NSTD2012_1CUT = MechSkuType_1,
    MechSkuCJ2Cutter = MechSkuType_1,
    IF = MechSkuType_5,
    MechSkuCJ2P = MechSkuType_6
}

/// <summary>
/// The label state in bits 27 to 29 of the status word at offset 56 (Module1.GetLabelState).
/// </summary>
public enum LabelState_t
{
    NO_CONNECTION = -1,
    LABEL_STATE_UNKNOWN = 0,
    LabelLoaded = 1,
    A4Loaded = 2
}

/// <summary>
/// The eject type in bits 9 and 10 of the status word at offset 28 (Module1.REST_USB_GetEjectType).
/// </summary>
public enum EjectType_t
{
    EJECT_TYPE_UNDEFINED = -1,
    EJECT_TYPE_AUTO = 0,
    EJECT_TYPE_CONTINUOUS = 1,
    EJECT_TYPE_AFTER_N_PAGES = 2
}

/// <summary>
/// What the error panel of Form1 shows.
/// </summary>
public enum SpecialError_t
{
    NONE = 0,
    NO_DIA_ERR = NONE,
    SP_ERR_NO_CONN = 1,
    NotConnected = SP_ERR_NO_CONN,
    ErrorWarning,
    MediaWidthMismatch,
    SwathLongerThanCutTearUnit,
    UpdatingSoftware,
    InitializingImageProcessing,
    SystemUpdateRequired,
    NotStableSupportedMediaType,
    NoWebserviceConnection,
    AlignQualityHasChanged,
    InkCartridgesQualityHasChanged,
    RebootPrinter,
    MediaJamCutterFailure,
    CutterMediaOut,
    WasteInkContainerFullAndHigherState
}

/// <summary>
/// The machine state stored as a whole int at offset 256 of the status block.
/// </summary>
public enum MACHINE_STATE_t
{
    NO_CONNECTION = -1,
    MACHINE_READY = 0,
    MACHINE_PRINTING = 1,
    MACHINE_JAM = 2,
    MACHINE_CUTTER_JAM = 3,
    MACHINE_CUTTER_MEDIA_OUT = 4
}

public enum PH_Type
{
    PH_TYPE_MULTI_BEAM = 0
}

/// <summary>
/// The print power saving code in the low nibble of the status word at offset 36.
/// </summary>
public enum PPS_LEVEL_t
{
    PPSL_LOW = 0,
    PPSL_MEDIUM = 1,
    PPSL_HIGH = 2,
    PPSL_AUTO = 4
}

/// <summary>
/// The explanation pages of InfoForm.
/// </summary>
public enum InfoPage
{
    EjectModeDtm,
    EjectModeIlp,
    EjectModeIpl,
    OversparyRight,
    OversparyBottom,
    PrintPowerSaving,
    LP_INFO
}

public enum ErrorCode
{
    NO_ERROR = 0,
    PRINTER_NUMBER_OUT_OF_RANGE = 1
}

/// <summary>
/// The pages that the printer prints from its own memory.
/// </summary>
public enum InternalPage_t
{
    IPDiagnosticsPage = 1,
    IPNetworkConfigurationPage = 2,
    IPCleaningVerificationPage = 3
}

public enum BonjourPrintService
{
    BPS_NONE = 0
}

/// <summary>
/// What Module1.initGlobals() sets up for the whole program: the resource managers and the
/// callbacks that the child dialogs call.
/// </summary>
public static class Globals
{
    public static ResourceManager iconRes;
    public static ResourceManager[] LangRes;
    public static SaveMediaWidth mySaveMediaWidthHandler;
    public static SaveSpeedSettings mySaveSpeedSettingsHandler;
    public static TeachSensorDelegate myTeachSensorHandler;
}

[StructLayout(LayoutKind.Sequential)]
public struct InkLevel_t
{
    public int C, M, Y, K;
}

[StructLayout(LayoutKind.Sequential)]
public struct OEMValues_t
{
    public int OemId;
    public int OemSubId;
}

public struct LabelStatus_t { }
public struct OperationMode_t { }
public struct RollEmpty_t { }

internal unsafe partial class Module1
{
    /// <summary>
    /// The index into Globals.LangRes of the language that every caption is shown in.
    /// </summary>
    internal static int SelectedLanguage = 0;

    /// <summary>
    /// The printer's status block, 260 bytes, read by the decoders of Module1 at fixed offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 260)]
    internal struct PrinterStatus_t { }

    /// <summary>
    /// What the printer counts of its use: the pages printed, and the ink used per colour in
    /// thousandths of a cartridge.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ProductUsage_t
    {
        public int PageCount;
        public int InkUsedC, InkUsedM, InkUsedY, InkUsedK;
    }

    /// <summary>
    /// The print power saving levels as GetPpsLevel reports them.
    /// </summary>
    internal enum PpsLevel
    {
        PPS_NOT_AVAIL = -1,
        PRINT_QUALITY_AUTO = 0,
        PRINT_QUALITY_LOW = 1,
        PRINT_QUALITY_MEDIUM = 2,
        PRINT_QUALITY_HIGH = 3
    }
}

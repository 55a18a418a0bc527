/*
 * Declares the controls and state fields of a Windows Forms window, then builds it in the
 * constructor. InitializeComponent creates the controls first; after that an AboutPrinter window
 * is made and three labels get fixed build stamp strings. Most state fields start at a
 * recognisable value such as -1, a cast of -1 to an enum, or NO_CONNECTION. Several settings come
 * in groups: a value, a field named ...FromPrinter, an ...Edit flag and an ...UpdateFromPrinter
 * flag. Some fields are static and so shared by every instance, and DisposeComponents releases the
 * component container when one was assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Net.NetworkInformation;
using System.Threading;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace BraveVik
{
    public partial class Form1 : Form
    {
        // Controls

        private BackgroundWorker backgroundWorkerShowWindow;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch the form's
        /// controls directly without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ColorBarGraph colorBarC;
        private ColorBarGraph colorBarM;
        private ColorBarGraph colorBarY;
        private ColorBarGraph colorBarK;
        private Label label_InkLevel;
        private Panel panel1;
        private Label labelK;
        private Label labelY;
        private Label labelM;
        private Label labelC;
        private ColorBarGraph colorBarGraphWasteInk;
        private Label labelWasteInk;
        private CustomTabControl customTabControl;
        private TabPage tabPagePrint;
        private TabPage tabPageMargins;
        private TabPage tabPageSettings;
        private TabPage tabPageInfo;
        private RadioButtonMenu MenuPrint;
        private GraphicRadioButton radioButtonContinuous;
        private GraphicRadioButton radioButtonBlackmark;
        private GraphicRadioButton radioButtonGap;
        private RadioButtonMenu MenuMargins;
        private RadioButtonMenu MenuInfo;
        private RadioButtonMenu MenuSettings;
        private Label labelErrorDetail;
        private GraphicRadioButton radioButtonZFold;
        private GraphicRadioButton radioButtonCutsheet;
        private RadioButtonMenu MenuConnection;
        private Label labelSupport_Web;
        private Label label12;
        private Label labelSupport_ServiceHotline;
        private Label label10;
        private Label labelSupport_Mail;
        private Label label8;
        private Label labelAddr;
        private Label label6;
        private TabPage tabPageConnection;
        private Label labelInsert;
        private CustomCheckBox checkBox_AutoLoad;
        private MyButton buttonSavePrintSettings;
        private Label labelLeftMargin;
        private Label labelTopMargin;
        private Label labelEjectPositionOffset;
        private TextBox textBoxEjectPositionOffset;
        private TextBox textBoxLeftMargin;
        private TextBox textBoxTopMargin;
        private Label labelPPS;
        private RoundRadioButton roundRadioButtonPPS_MEDIUM;
        private RoundRadioButton roundRadioButtonPPS_AUTO;
        private RoundRadioButton roundRadioButtonPPS_LOW;
        private RoundRadioButton roundRadioButtonPPS_HIGH;
        private StatusButton statusButtonTeach;
        /// <summary>
        /// A second UI-thread timer, separate from timer1, so the two can tick at different
        /// intervals without sharing one handler.
        /// </summary>
        private System.Windows.Forms.Timer timerBlink;
        private OpenFileDialog openFileDialogPrintFromFile;
        private StatusButton statusButtonRollLoaded;
        private MyButton buttonConsumables;
        private StatusButton statusButtonConnection;
        private Label labelPrintheadAlignment;
        private MyButton customButtonCleanPrinthead;
        private MyButton customButtonAlignPrinthead;
        private ToolTip toolTip1;
        private Label labelCommit;
        private Label label3;
        private Label label1;
        private Label labelVersion;
        private Label label_BuildDateTime;
        private Label label_CommitHash;
        private Label label_BuildRevision;
        private PictureBox pictureBox13;
        private Label label_BaseFirmwareValue;
        private Label label_FirmwareFlowValue;
        private Label label_SerialNumValue;
        private Label labelSerial;
        private Label label31;
        private Label label_PageCountValue;
        private Label labelTotalPages;
        private Label label29;
        private Label labelPrinterInfo;
        private MyButton customButtonConnectionManually;
        private ComboBox comboBoxConnectionNET;
        private MyButton customButtonSearchNETPrinter;
        private ComboBox comboBoxConnectionUSB;
        private Label labelNET;
        private Label labelUSB;
        private MyButton customButtonSearchUSBPrinter;
        private Label labelIpOrHostname;
        private Label labelManualConnection;
        private PictureBox pictureBox16;
        private TextBox textBoxManualIP;
        private Label labelConnectionDetails;
        private PictureBox pictureBoxMediaType;
        private MyButton customButtonTeach;
        private Panel panelLabelHeight;
        private Label labelGapBm;
        private Label labelLabelSize;
        private PictureBox pictureBoxLabelHeightValue;
        private PictureBox pictureBoxGapValue;
        private Label labelGapValue;
        private Label labelLabelHeightValue;
        private RotatedLabel rotatedLabelLabelHeight;
        private MyButton buttonSaveLabelHeight;
        private TextBox textBoxPageSize;
        private Label labelPageSizeUnit;
        private Label labelPrintNetworkConfigPage;
        private MyButton buttonPrintNetworkConfigPage;
        private Label labelPrintNozzlePattern;
        private MyButton buttonPrintNozzlePattern;
        private Label labelPrint;
        private Label labelPrintDiagnosticsPage;
        private MyButton buttonPrintDiagnosticsPage;
        private Label labelPrintPrnFile;
        private MyButton buttonPrintFromFile;
        private Button buttonLogo;
        private PictureBox pictureBox21;
        private Label labelGrabDelay;
        private Label labelCappingTime;
        private Label labelDryTime;
        private Label labelPreHeatCycles;
        private Label labelPreJobCloggRecoverySpitCyclesUnit;
        private Label labelDryTimeUnit;
        private Label labelCappingTimeUnit;
        private Label labelGrabDelayUnit;
        private TextBox textBoxGrabDelay;
        private PictureBox pictureBox5;
        private TextBox textBoxAutoCapTimeout;
        private PictureBox pictureBox4;
        private TextBox textBoxDryTime;
        private PictureBox pictureBox3;
        private TextBox textBoxPreJobCloggRecoverySpitCycles;
        private PictureBox pictureBox2;
        private Label labelPrintheadCleaning;
        private RadioButtonMenu MenuService;
        private RoundRadioButton RadioButton_EjectMode_Continuous;
        private RoundRadioButton RadioButton_EjectMode_AfterNPages;
        private RoundRadioButton RadioButton_EjectMode_AfterJob;
        private MyButton buttonSTD_SaveWaitIntervall;
        private TextBox textBoxSTD_WaitIntervall;
        private PictureBox pictureBox6;
        private MyButton customButtonTestPeel;
        private MyButton customButtonMoveToPrintPos;
        private Label labelEjectMode;
        private MyButton customButtonSTD_GoOnPrinting;
        private CustomCheckBox checkBox_WaitForSignal;
        private Panel panel3;
        private Label labelError;
        private Label labelLabelState;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label11;
        private Label label9;
        private MyButton ButtonCancel;
        private MyButton ButtonOkay;
        private Label quickGuide;
        private StatusButton statusButtonServiceLimit;
        private Label InfoEjectMode;
        private Label InfoPPS;
        private TabPage tabPageService;
        private Button buttonDropCount;
        private Label labelPricePrintTotalEUR;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label27;
        private Label labelLabelCount;
        private PictureBox pictureBox18;
        private Label labelInkCostsTotal;
        private Label labelBlackPrint;
        private Label labelYellowPrint;
        private Label labelMagentaPrint;
        private Label labelCyanPrint;
        private MyButton buttonSaveCartridgePrice;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private TextBox textBoxPriceCartridge_K;
        private PictureBox pictureBox10;
        private TextBox textBoxPriceCartridge_Y;
        private PictureBox pictureBox11;
        private TextBox textBoxPriceCartridge_M;
        private PictureBox pictureBox12;
        private Label labelPricePerCartridge;
        private TextBox textBoxPriceCartridge_C;
        private PictureBox pictureBox14;
        private Button buttonMoveBack;
        private Button buttonTest;
        private Button buttonPeelAndStamp;
        private Button buttonTestPeel;
        private Button buttonPositionMedia;
        private Label labelLabels;
        private MyButton customButtonResetInkCostCounter;
        private Label labelCaption;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label labelContact;
        private PictureBox pictureBox9;
        private PictureBox pictureBox23;
        private Button buttonForward;
        private Button buttonBack;
        private Label labelPrinterMfgMdl;
        private Label labelMechSKU;
        private Button buttonUncap;
        private Label labelSearchPrinters;
        private PictureBox pictureBox8;
        private RoundRadioButton RadioButton_EjectMode_Auto;
        private Label Label_EjectMode_AfterNPages;
        private MyButton ButtonPausePrinting;
        private CustomCheckBox customCheckBox_AllowPeelNApplySPS;
        private TrackBar trackBarSpsPeelAndApplyTimeout;
        private PictureBox pictureBox15;
        private Label labelSpsTriggeredPeelAndApplyTimeoutValue;
        private Label labelSpsTriggeredPeelAndApplyTimeout;
        private Label labelCaptionSpsPeelAndApply;
        private MyButton ButtonLoadUnloadRoll;
        private Panel panel4;
        private PictureBox pictureBoxText;
        private GamePad2 MarginsGamePad;
        private Panel panelLanguage;
        private Button buttonLanguageIT;
        private Button buttonLanguageEN;
        private Button buttonLanguageDE;
        private Button buttonLanguageES;
        private Button buttonLanguageFR;
        private GraphicsChangeButton buttonLanguageCurrent;
        private Label label2;
        private Label label5;
        private Label label4;
        private ImageList imageListLanguage;
        private Panel panel5;
        private PictureBox pictureBoxEjectPos;
        private MyButton buttonResetMargins;
        private CustomCheckBox customCheckBoxBottomOverspray;
        private Label labelOverspray;
        private CustomCheckBox customCheckBoxCancelWiderJobs;
        private PictureBox pictureBox20;
        private Label InfoOversprayBottom;
        private Label InfoOversprayRigth;
        private CustomButton customButtonLabelPairInfo;
        private CustomCheckBox customCheckBoxLabelPair;
        private CustomCheckBox customCheckBoxUnloadToFront;
        private MyButton buttonResetSomeSettings;
        private MyButton buttonSaveSettings;
        private Label labelGlobalPrintSpeed;
        private MyButton buttonUserDefinedPrintSpeed3;
        private RoundRadioButton radioButtonPrintUser;
        private RoundRadioButton radioButtonPrintFast;
        private RoundRadioButton radioButtonPrintMedium;
        private RoundRadioButton radioButtonPrintSlow;
        private MyButton buttonUserDefinedPrintSpeed;
        private RadioButtonMenu MenuSupport;
        private Panel panel2;
        private Panel panelEjectmode;
        private Label labelCurrentJobsPages;
        private Label label16;
        private Label label7;
        private MyButton buttonAboutPrinter;
        private Label labelPeelStartTimeoutUnit;
        private Label labelPeelStartTimeout;
        private TextBox textBoxPeelStartTimeout;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxPrintcount;
        private Label labelPeelPlateUnit;
        private Label labelPeelPlate;
        private TextBox textBoxPeelPlate;
        private PictureBox pictureBoxPeelPlate;
        private ComboBox comboBoxPeelPlate;
        private Label labelPrintCost;
        private Label label30;
        private Label label28;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label21;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButtonMenu MenuPeeler;
        private Label MenuInfoSpacer;
        private Label MenuSupportSpacer;
        private TabPage tabPageSupport;
        private TabPage tabPagePeeler;
        private Label labelPeelQ;
        private PictureBox pictureBox7;
        private CustomCheckBox customCheckBoxPeelQ;
        private MyButton ButtonClearQueue;
        private ComboBox comboBoxDecapSpitVolume;
        private Label labelDecapSpitVolume;
        private CustomButton customButtonDecapSpitInfo;
        private MyButton ButtonTestPrintMargins;
        private PictureBox pictureBox17;
        private PictureBox pictureBox19;
        private PictureBox pictureBox22;
        private MyButton ButtonPrintManagement;
        private Label labelPricePrintPerLabel;
        private Label labelPricePerLabel;
        private Label labelMultiPrint;
        private CustomButton customButtonQueueCounterInfo;
        private CustomButton customButtonPeelQueueInfo;
        private CustomButton customButtonClearQueueInfo;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread, where the form's controls must
        /// not be touched. ProgressChanged and RunWorkerCompleted are raised back on the UI thread
        /// when the worker was started from it, and that is where control updates belong.
        /// </summary>
        private BackgroundWorker backgroundWorkerPrinterStatus;
        private BackgroundWorker backgroundWorkerProductUsage;
        private BackgroundWorker backgroundWorkerErrorWarningList;
        private ComboBox comboBoxPEEL_CUT_STD;
        /// <summary>
        /// Designer component container; it stays null until something assigns it, which is why
        /// DisposeComponents checks it before disposing.
        /// </summary>
        private IContainer components;

        // Various

        bool Net_connected = false;
        /// <summary>
        /// Starts false; EnableStartInBackground turns it on, and that method has no counterpart
        /// that turns it off again.
        /// </summary>
        bool StartInBackground = false;
        /// <summary>
        /// Null until a tab is recorded; the constructor also sets it to null again after
        /// InitializeComponent has run.
        /// </summary>
        TabPage previousTab = null;
        /// <summary>
        /// Starts at NONE while specialError starts at SP_ERR_NO_CONN. A comparison of the two
        /// therefore reports a difference before either one is ever assigned.
        /// </summary>
        private SpecialError_t previousSpecialError = SpecialError_t.NONE;
        /// <summary>
        /// Starts equal to CurrentMachineState, both NO_CONNECTION, so a comparison between them
        /// finds no change until one of them is assigned.
        /// </summary>
        private MACHINE_STATE_t previousMachineState = MACHINE_STATE_t.NO_CONNECTION;
        /// <summary>
        /// Public switch for callers outside the form that only sets StartInBackground; calling it
        /// again has the same effect as calling it once.
        /// </summary>
        public void EnableStartInBackground()
        {
            this.StartInBackground = true;
        }
        /// <summary>
        /// Only sets showPeelerTab, which is declared further down with a false start; repeated
        /// calls change nothing further.
        /// </summary>
        public void PeelerTab()
        {
            this.showPeelerTab = true;
        }
        /// <summary>
        /// Field initializers run before the constructor body. These four forms, with their own
        /// controls, are therefore created before InitializeComponent builds this form's controls.
        /// </summary>
        public InfoForm infoForm = new InfoForm();
        public SensorTeachForm sensorTeachForm = new SensorTeachForm();
        public PrintSpeedForm printSpeedForm = new PrintSpeedForm();
        public EnterMediaWidthForm enterMediaWidthForm = new EnterMediaWidthForm();
        /// <summary>
        /// Single-letter strings for the C, M, Y and K tool tips; being public and not const, they
        /// can be replaced from outside the form.
        /// </summary>
        public string toolTipC = "C";
        public string toolTipM = "M";
        public string toolTipY = "Y";
        public string toolTipK = "K";


        /// <summary>
        /// Nested enum whose members take the numeric values of PPS_LEVEL_t, so converting between
        /// the two through int keeps the level. It is a different type from Module1.PpsLevel, which
        /// currentPpsLevel uses, so the two cannot be compared without a cast.
        /// </summary>
        enum PpsLevel
        {
            PPSL_LOW = (int)PPS_LEVEL_t.PPSL_LOW,
            PPSL_MEDIUM = (int)PPS_LEVEL_t.PPSL_MEDIUM,
            PPSL_AUTO = (int)PPS_LEVEL_t.PPSL_AUTO,
            PPSL_HIGH = (int)PPS_LEVEL_t.PPSL_HIGH
        }
        /// <summary>
        /// PPS_NOT_AVAIL until the printer reports a level, so comparing against one of the levels
        /// never matches before then.
        /// </summary>
        private Module1.PpsLevel currentPpsLevel = Module1.PpsLevel.PPS_NOT_AVAIL;
        /// <summary>
        /// A -1 cast is used as a starting value that is kept apart from the named media
        /// types listed in code. Code that switches over the named members falls through to its
        /// default for it.
        /// </summary>
        public MediaType_t mediaTypeInPrinter = (MediaType_t)(-1);
        /// <summary>
        /// Starts, like mediaTypeInPrinter, from a cast of -1 rather than from a named PH_Type
        /// member.
        /// </summary>
        public PH_Type PrintHeadType = (PH_Type)(-1);
         
        /// <summary>
        /// LeftMargin and LeftMarginFromPrinter are separate ints, both 0 at start, so they can
        /// hold different values. TopMargin and EjectPosOffset below use the same pairing.
        /// </summary>
        private int LeftMargin = 0;
        private int LeftMarginFromPrinter = 0;

        private int TopMargin = 0;
        private int TopMarginFromPrinter = 0;

        /// <summary>
        /// Public edit flag, false at start; unlike the margin flags below, it is named without the
        /// textBox prefix.
        /// </summary>
        public bool PageSizeEdit = false;

        private int EjectPosOffset = 0;
        private int EjectPosOffsetFromPrinter = 0;

        /// <summary>
        /// labelHeight and gapHeight start at -1, which lies outside the non-negative range a
        /// height can take.
        /// </summary>
        private int labelHeight = -1;

        private int gapHeight = -1;

        public int avoidUpdateAfterDoorOpen = 0;

        /// <summary>
        /// dryTime, preJobCloggRecoverySpitCycles, autoCapTimeout and grabDelay all start at -1.
        /// Each has a matching text box and a pair of ...Edit and ...UpdateFromPrinter flags
        /// declared below.
        /// </summary>
        private int dryTime = -1;

        private int preJobCloggRecoverySpitCycles = -1;

        private int autoCapTimeout = -1;

        private int grabDelay = -1;

        /// <summary>
        /// Has no initializer, so it starts at the int default of 0 rather than the -1 used by the
        /// settings above it.
        /// </summary>
        private int peelStartTimeout;

        private bool Teaching = false;

        /// <summary>
        /// Starts at -1 while Teaching starts false, so the int can hold states beyond the on/off
        /// of the bool.
        /// </summary>
        private int teachingStatus = -1;

        /// <summary>
        /// Static, so one printer index and one connection state are shared by every Form1 instance
        /// and can be reached without an instance. The index -1 lies below every valid list index,
        /// which starts at 0.
        /// </summary>
        public static int UsbPrinterIDX = -1;
        public static Connection_t Connection = Connection_t.NOT_LOADED;

        public MechSkuType_t mechSku = MechSkuType_t.NONE;

        /// <summary>
        /// labelState and previousLabelState start equal, so a change check between them finds none
        /// until labelState is assigned.
        /// </summary>
        public LabelState_t labelState = LabelState_t.NO_CONNECTION;
        public LabelState_t previousLabelState = LabelState_t.NO_CONNECTION;
        public bool RollLoaded = false;

        public EjectType_t ejectType;

        /// <summary>
        /// The requested type stays EJECT_TYPE_UNDEFINED until one is set. ejectType above has no
        /// initializer, so it starts at the enum's zero value instead.
        /// </summary>
        public EjectType_t requestedEjectType = EjectType_t.EJECT_TYPE_UNDEFINED;

        /// <summary>
        /// From here on, settings carry a flag named ...Edit and one named ...UpdateFromPrinter,
        /// all false at start. This keeps user editing and printer-driven updates as two separate
        /// states for each field.
        /// </summary>
        public bool textBoxSTD_WaitIntervallEdit = false;
        public bool textBoxSTD_WaitIntervallUpdateFromPrinter = false;

        /// <summary>
        /// Starts at -1, outside the non-negative range, and is paired with an edit flag and an
        /// update flag like the settings below.
        /// </summary>
        public int PeelPlate = -1;
        public bool PeelPlateUpdateFromPrinter = false;
        public bool textBoxPeelPlateEdit = false;

        public bool textBoxLeftMarginEdit = false;
        public bool leftMarginUpdateFromPrinter = false;
        public bool textBoxTopMarginEdit = false;
        public bool topMarginUpdateFromPrinter = false;
        public bool textBoxEjectPositionOffsetEdit = false;
        public bool ejectPosUpdateFromPrinter = false;

        public bool textBoxGrabDelayEdit = false;
        public bool textBoxAutoCapTimeoutEdit = false;
        public bool textBoxDryTimeEdit = false;
        public bool textBoxPreJobCloggRecoverySpitCyclesEdit = false;
        public bool GrabDelayUpdateFromPrinter = false;
        public bool textBoxPeelStartTimeoutEdit = false;
        public bool PeelStartTimeoutUpdateFromPrinter = false;
        public bool AutoCapTimeoutUpdateFromPrinter = false;
        public bool DryTimeUpdateFromPrinter = false;
        public bool PreJobCloggRecoverySpitCyclesUpdateFromPrinter = false;


        /// <summary>
        /// printSpeedLimit, slowSweepLimit, ejectSpeed and peelSpeed are static and start at -1, so
        /// their values are shared by all instances. Each matching ...UpdateFromPrinter flag, by
        /// contrast, belongs to one instance.
        /// </summary>
        public static int printSpeedLimit = -1;
        public bool PrintSpeedLimitUpdateFromPrinter = false;

        public static int slowSweepLimit = -1;
        public bool slowSweepLimitUpdateFromPrinter = false;

        public static int ejectSpeed = -1;
        public bool ejectSpeedUpdateFromPrinter = false;

        public static int peelSpeed = -1;
        public bool peelSpeedUpdateFromPrinter = false;

        /// <summary>
        /// An int starting at -1 rather than a bool, so it can be told apart from both 0 and 1.
        /// </summary>
        public int WaitForSignal = -1;

        public bool textBoxLabelWidthUpdateFromPrinter = false;
        public bool textBoxLabelWidthEdit = false;
        /// <summary>
        /// Starts at 0, unlike most numeric settings here that start at -1.
        /// </summary>
        public int mediaWidth = 0;

        /// <summary>
        /// Public flag, false at start, read and set from outside this declaration block.
        /// </summary>
        public bool updateNeededDueToLanguageChange = false;

        /// <summary>
        /// The four cartridge prices start at 0.0. Each has a ...StartupUpdate flag that, unlike
        /// the other update flags in this class, starts true.
        /// </summary>
        public double priceC = 0.0;
        public double priceM = 0.0;
        public double priceY = 0.0;
        public double priceK = 0.0;
        public bool priceCStartupUpdate = true;
        public bool priceMStartupUpdate = true;
        public bool priceYStartupUpdate = true;
        public bool priceKStartupUpdate = true;
        public bool pageSizeUpdateFromPrinter = false;

        /// <summary>
        /// Starts at 0 alongside pageSizeUpdateFromPrinter being false.
        /// </summary>
        public int pageSize = 0;

        public bool HideAlignment = false;

        // Error Handling
        public MACHINE_STATE_t CurrentMachineState = MACHINE_STATE_t.NO_CONNECTION;
        public SpecialError_t specialError = SpecialError_t.SP_ERR_NO_CONN;

        /// <summary>
        /// Current flag, an old_ copy and a shown flag, all false at start, so the current and old
        /// values agree until the current one changes.
        /// </summary>
        public bool labelToLongToUnload = false;
        public bool old_labelToLongToUnload = false;
        public bool MessageBox_LabelToLongToUnloadShown = false;

        /// <summary>
        /// Four job-cancelled flags, each with an old_ twin below that starts at the same false
        /// value. A current flag can thus be compared with its earlier value.
        /// </summary>
        public bool JOB_CANCELLED_TOO_WIDE = false;
        public bool JOB_CANCELLED_APA_EMPTIES = false;
        public bool JOB_CANCELLED_USER_HDLC_REST = false;
        public bool JOB_CANCELLED_PRINTER_NOT_READY = false;


        public bool old_JOB_CANCELLED_TOO_WIDE = false;
        public bool old_JOB_CANCELLED_APA_EMPTIES = false;
        public bool old_JOB_CANCELLED_USER_HDLC_REST = false;
        public bool old_JOB_CANCELLED_PRINTER_NOT_READY = false;

        public bool hideWasteInkFull = false;

        public bool oldWasteInkContainerMissing = false;

        public bool MessageBoxResetWasteInkShown = false;
        /// <summary>
        /// Assigned in the constructor after InitializeComponent, not through a field initializer
        /// like infoForm above.
        /// </summary>
        public AboutPrinter mAboutPrinterWindow;
        public bool mUpdateAbout = false;

        public string mPrinterName = "";

        /// <summary>
        /// The multiprint feature, queue size and queued-label count all start at -1, kept apart
        /// from a real count of 0.
        /// </summary>
        public int MultiprintFeatureOn = -1;
        public int MultiprintQueueSize = -1;
        public int MultiprintLabesInQueue = -1;


        public bool showPeelerTab = false;

        /// <summary>
        /// Both start at -1, so neither can be mistaken for a volume of 0.
        /// </summary>
        public int DecapSpitVolumeFromPrinter = -1;
        public int ManualDecapSpit = -1;

        /// <summary>
        /// One static object shared by every Form1 instance, so a C# lock on it lets only one
        /// thread at a time, across all instances, run the guarded code.
        /// </summary>
        public static Object PrinterLock = new Object();
        public bool oneMessageBoxAlreadyShown = false;

        public bool PrinterStatusUpdate = false;
        public bool NeedProductUsageUpdate = false;

        public bool ProductUsageUpdate = false;
        public int NotConnectedCounter = 0;

        /// <summary>
        /// Created with the form, so it is not null at start. List&lt;string&gt; does not
        /// synchronise access, so code filling it from another thread has to coordinate with
        /// readers.
        /// </summary>
        public List<string> ErrorWarningList = new List<string>();
        public bool ErrorWarningListUpdate = false;

        /// <summary>
        /// InitializeComponent must run first: until it creates them, label_BuildDateTime and the
        /// other label fields are null, and setting their Text earlier would throw
        /// NullReferenceException.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Created here, after this form's controls exist, rather than by a field initializer.
            mAboutPrinterWindow = new AboutPrinter();

            previousTab = null;
            // Writes fixed build stamp strings into three labels on every construction; they are
            // literal text, not read from the assembly at run time.
            label_BuildDateTime.Text = "260921_1635";
            label_CommitHash.Text = "7be40c43bba32a2bb5585fa1ee44e47c5c36db7d";
            label_BuildRevision.Text = "313";
        }

        /// <summary>
        /// The null check avoids a NullReferenceException when components was never assigned.
        /// Disposing the container releases the components registered in it.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}

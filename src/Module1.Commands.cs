using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// The number of USB printers found by the last InitPrinterList. checkPrinter accepts the
	/// numbers 0 to noOfPrinters - 1.
	/// </summary>
	internal static int noOfPrinters;

	internal static ErrorCode lastError;

	/// <summary>
	/// The IPv4 address of the active network printer, a copy owned here, or null while no printer
	/// is active. Every REST_NET_ call goes to this printer.
	/// </summary>
	private static sbyte* activeNetPrinterIP;

	internal static int InitPrinterList()
	{
		noOfPrinters = REST_USB_CL_FindPrinters();
		return noOfPrinters;
	}

	internal static int InitNetPrinterList()
	{
		return REST_NET_CL_FindPrinters();
	}

	/// <summary>
	/// Sends one generic command with its values to USB printer PrinterNo, as REST_USB_LoadRoll
	/// does: 0 when checkPrinter rejects the number, otherwise the driver's result.
	/// </summary>
	private static int usbCommand(int PrinterNo, int command, int value, int value2 = 0)
	{
		if (checkPrinter(PrinterNo) != 0)
		{
			return REST_USB_CL_GENERIC_CMD(PrinterNo, command, value, value2, 0, 0);
		}
		return 0;
	}

	/// <summary>
	/// Sends the same generic command to the active network printer.
	/// </summary>
	private static int netCommand(int command, int value, int value2 = 0)
	{
		return REST_NET_CL_GENERIC_CMD(activeNetPrinterIP, command, value, value2, 0, 0);
	}

	/// <summary>
	/// The printer keeps the PPS code that GetPpsLevel decodes: auto is code 4, the levels low,
	/// medium and high are codes 0 to 2.
	/// </summary>
	private static int ppsCode(PpsLevel level)
	{
		if (level == PpsLevel.PRINT_QUALITY_AUTO)
		{
			return (int)PPS_LEVEL_t.PPSL_AUTO;
		}
		return (int)level - 1;
	}

	// Each setter and action has its own command number; the REST_NET_ twin sends the same one.
	// Margins, eject offset, label height (page size) are in 1/2400 inch, media width in mm.
	internal static int uncapPrintHead(int PrinterNo) => usbCommand(PrinterNo, 39, 0);
	internal static int REST_USB_SetMediaType(int PrinterNo, MediaType_t mediaType) => usbCommand(PrinterNo, 40, (int)mediaType);
	internal static int REST_USB_SetMediaWidth(int PrinterNo, int width) => usbCommand(PrinterNo, 41, width);
	internal static int REST_USB_SetCancelWiderJobs(int PrinterNo, int on) => usbCommand(PrinterNo, 42, on);
	internal static int REST_USB_SetLabelPair(int PrinterNo, int on) => usbCommand(PrinterNo, 43, on);
	internal static int REST_USB_SetAutoLoad(int PrinterNo, int on) => usbCommand(PrinterNo, 44, on);
	internal static int REST_USB_SetBottomOverSprayOffset(int PrinterNo, int offset) => usbCommand(PrinterNo, 45, offset);
	internal static int REST_USB_SetUnloadToFront(int PrinterNo, bool on) => usbCommand(PrinterNo, 46, on ? 1 : 0);
	internal static int REST_USB_SetCutTearWaitForSignal(int PrinterNo, bool wait) => usbCommand(PrinterNo, 47, wait ? 1 : 0);
	internal static int REST_USB_SetEjectType(int PrinterNo, EjectType_t ejectType) => usbCommand(PrinterNo, 48, (int)ejectType);
	internal static int REST_USB_SetEjectTypeNPage(int PrinterNo, int pages) => usbCommand(PrinterNo, 49, pages);
	internal static int REST_USB_SetPrintSpeedLimit(int PrinterNo, int speed) => usbCommand(PrinterNo, 50, speed);
	internal static int REST_USB_SetCarriageSpeedLimit(int PrinterNo, int speed) => usbCommand(PrinterNo, 51, speed);
	internal static int REST_USB_SetEjectSpeed(int PrinterNo, int speed) => usbCommand(PrinterNo, 52, speed);
	internal static int REST_USB_SetPeelSpeed(int PrinterNo, int speed) => usbCommand(PrinterNo, 53, speed);
	internal static int REST_USB_SetGrabDelay(int PrinterNo, int delay) => usbCommand(PrinterNo, 54, delay);
	internal static int REST_USB_SetExternalDecapSpitControl(int PrinterNo, int on) => usbCommand(PrinterNo, 55, on);
	internal static int REST_USB_SetWaitTimeoutSpsTriggeredPeelAndApply(int PrinterNo, int timeout) => usbCommand(PrinterNo, 56, timeout);
	internal static int REST_USB_AllowPeelAndApplySequence2BeTriggeredBySPS(int PrinterNo, int on) => usbCommand(PrinterNo, 57, on);
	internal static int REST_USB_SetMultiprintFeature(int PrinterNo, int on) => usbCommand(PrinterNo, 58, on);
	internal static int REST_USB_SetMultiprintClearQueueBit(int PrinterNo) => usbCommand(PrinterNo, 59, 1);
	internal static int REST_USB_SetCancelPrintJobBit(int PrinterNo) => usbCommand(PrinterNo, 60, 1);
	internal static int REST_USB_SetPeelBit(int PrinterNo) => usbCommand(PrinterNo, 61, 1);
	internal static int REST_USB_LabelTestPeel(int PrinterNo) => usbCommand(PrinterNo, 62, 0);
	internal static int REST_USB_PositionMedia(int PrinterNo) => usbCommand(PrinterNo, 63, 0);
	internal static int REST_USB_StartLabelPeelAndStamp(int PrinterNo) => usbCommand(PrinterNo, 64, 0);
	internal static int REST_USB_TeachGapBmSensor(int PrinterNo) => usbCommand(PrinterNo, 65, 0);
	internal static int REST_USB_PausePrinting(int PrinterNo) => usbCommand(PrinterNo, 66, 0);
	internal static int REST_USB_ChangeMechSku(int PrinterNo, int sku) => usbCommand(PrinterNo, 67, sku);
	internal static int REST_USB_setMargins(int PrinterNo, int left, int top) => usbCommand(PrinterNo, 68, left, top);
	internal static int REST_USB_setEjectPositionOffset(int PrinterNo, int offset) => usbCommand(PrinterNo, 69, offset);
	internal static int setPpsLevel(int PrinterNo, PpsLevel level) => usbCommand(PrinterNo, 70, ppsCode(level));
	internal static int setDryTime(int PrinterNo, int dryTime) => usbCommand(PrinterNo, 71, dryTime);
	internal static int setAutoCapTimeout(int PrinterNo, int timeout) => usbCommand(PrinterNo, 72, timeout);
	internal static int setPreJobCloggRecoverySpitCycles(int PrinterNo, int cycles) => usbCommand(PrinterNo, 73, cycles);
	internal static int cleanPrinthead(int PrinterNo, int level) => usbCommand(PrinterNo, 74, level);
	internal static int resetWasteInkContainerCurrentLiquidLevel(int PrinterNo) => usbCommand(PrinterNo, 75, 0);
	internal static int REST_USB_SetPageSize(int PrinterNo, int size) => usbCommand(PrinterNo, 76, size);
	internal static int REST_USB_SendContinueSignal(int PrinterNo) => usbCommand(PrinterNo, 77, 1);
	internal static int REST_USB_CutTear(int PrinterNo) => usbCommand(PrinterNo, 78, 0);
	internal static int REST_USB_SetPeelStartTimeout(int PrinterNo, int timeout) => usbCommand(PrinterNo, 79, timeout);
	internal static int REST_USB_SetPeelPlate(int PrinterNo, int plate) => usbCommand(PrinterNo, 80, plate);
	internal static int REST_USB_SetDecapSpitVolume(int PrinterNo, int volume) => usbCommand(PrinterNo, 81, volume);

	internal static int REST_NET_LoadRoll() => netCommand(37, 0);
	internal static int REST_NET_UnloadRoll() => netCommand(38, 0);
	internal static int REST_NET_uncapPrintHead() => netCommand(39, 0);
	internal static int REST_NET_SetMediaType(MediaType_t mediaType) => netCommand(40, (int)mediaType);
	internal static int REST_NET_SetMediaWidth(int width) => netCommand(41, width);
	internal static int REST_NET_SetCancelWiderJobs(int on) => netCommand(42, on);
	internal static int REST_NET_SetLabelPair(int on) => netCommand(43, on);
	internal static int REST_NET_SetAutoLoad(int on) => netCommand(44, on);
	internal static int REST_NET_SetBottomOverSprayOffset(int offset) => netCommand(45, offset);
	internal static int REST_NET_SetUnloadToFront(bool on) => netCommand(46, on ? 1 : 0);
	internal static int REST_NET_SetCutTearWaitForSignal(bool wait) => netCommand(47, wait ? 1 : 0);
	internal static int REST_NET_SetEjectType(EjectType_t ejectType) => netCommand(48, (int)ejectType);
	internal static int REST_NET_SetEjectTypeNPage(int pages) => netCommand(49, pages);
	internal static int REST_NET_SetPrintSpeedLimit(int speed) => netCommand(50, speed);
	internal static int REST_NET_SetCarriageSpeedLimit(int speed) => netCommand(51, speed);
	internal static int REST_NET_SetEjectSpeed(int speed) => netCommand(52, speed);
	internal static int REST_NET_SetPeelSpeed(int speed) => netCommand(53, speed);
	internal static int REST_NET_SetGrabDelay(int delay) => netCommand(54, delay);
	internal static int REST_NET_SetExternalDecapSpitControl(int on) => netCommand(55, on);
	internal static int REST_NET_SetWaitTimeoutSpsTriggeredPeelAndApply(int timeout) => netCommand(56, timeout);
	internal static int REST_NET_AllowPeelAndApplySequence2BeTriggeredBySPS(int on) => netCommand(57, on);
	internal static int REST_NET_SetMultiprintFeature(int on) => netCommand(58, on);
	internal static int REST_NET_SetMultiprintClearQueueBit() => netCommand(59, 1);
	internal static int REST_NET_SetCancelPrintJobBit() => netCommand(60, 1);
	internal static int REST_NET_SetPeelBit() => netCommand(61, 1);
	internal static int REST_NET_LabelTestPeel() => netCommand(62, 0);
	internal static int REST_NET_PositionMedia() => netCommand(63, 0);
	internal static int REST_NET_StartLabelPeelAndStamp() => netCommand(64, 0);
	internal static int REST_NET_TeachGapBmSensor() => netCommand(65, 0);
	internal static int REST_NET_PausePrinting() => netCommand(66, 0);
	internal static int REST_NET_ChangeMechSku(int sku) => netCommand(67, sku);
	internal static int REST_NET_setMargins(int left, int top) => netCommand(68, left, top);
	internal static int REST_NET_setEjectPositionOffset(int offset) => netCommand(69, offset);
	internal static int REST_NET_SetPpsLevel(PpsLevel level) => netCommand(70, ppsCode(level));
	internal static int REST_NET_SetDryTime(int dryTime) => netCommand(71, dryTime);
	internal static int REST_NET_SetAutoCapTimeout(int timeout) => netCommand(72, timeout);
	internal static int REST_NET_SetPreJobCloggRecoverySpitCycles(int cycles) => netCommand(73, cycles);
	internal static int REST_NET_cleanPrinthead(int level) => netCommand(74, level);
	internal static int REST_NET_resetWasteInkContainerCurrentLiquidLevel() => netCommand(75, 0);
	internal static int REST_NET_SetPageSize(int size) => netCommand(76, size);
	internal static int REST_NET_SendContinueSignal() => netCommand(77, 1);
	internal static int REST_NET_CutTear() => netCommand(78, 0);
	internal static int REST_NET_SetPeelStartTimeout(int timeout) => netCommand(79, timeout);
	internal static int REST_NET_SetPeelPlate(int plate) => netCommand(80, plate);
	internal static int REST_NET_SetDecapSpitVolume(int volume) => netCommand(81, volume);

	internal static sbyte* REST_NET_getPrinterIP(int printerNo) => REST_NET_CL_GetFoundPrinterIP(printerNo);
	internal static sbyte* REST_NET_getPrinterName(int printerNo) => REST_NET_CL_GetPrinterName(REST_NET_CL_GetFoundPrinterIP(printerNo));
	internal static int REST_NET_setActivePrinterNum(int printerNo) => REST_NET_setActivePrinterIP(REST_NET_CL_GetFoundPrinterIP(printerNo));
	internal static sbyte* REST_NET_getCurrentPrinterIP() => activeNetPrinterIP;
	internal static sbyte* REST_NET_getCurrentPrinterName() => REST_NET_CL_GetPrinterName(activeNetPrinterIP);

	internal static int REST_NET_setActivePrinterIP(sbyte* ip)
	{
		// The address is copied before the old copy is freed, because ip may be that old copy
		// (REST_NET_getCurrentPrinterIP) or a caller's string that does not outlive this call.
		sbyte* copy = (sbyte*)Marshal.StringToHGlobalAnsi(new string(ip));
		Marshal.FreeHGlobal((IntPtr)activeNetPrinterIP);
		activeNetPrinterIP = copy;
		PrinterStatus_t status;
		if (REST_NET_CL_GetPrinterStatus(activeNetPrinterIP, &status))
		{
			return 1;
		}
		Marshal.FreeHGlobal((IntPtr)activeNetPrinterIP);
		activeNetPrinterIP = null;
		return 0;
	}

	internal static bool REST_NET_getPrinterStatus(PrinterStatus_t* status) => REST_NET_CL_GetPrinterStatus(activeNetPrinterIP, status);
	internal static int REST_NET_GetProductUsage(ProductUsage_t* pu) => REST_NET_CL_GetProductUsage(activeNetPrinterIP, pu);
	internal static int REST_NET_Print(sbyte* data, int size) => REST_NET_CL_Print(activeNetPrinterIP, data, size) ? 1 : 0;
	internal static int REST_NET_AlignPrintHead() => REST_NET_CL_AlignPrintHead(activeNetPrinterIP) ? 1 : 0;
	internal static int REST_NET_printDiagnosticsPage() => REST_NET_CL_PrintInternalPage(activeNetPrinterIP, InternalPage_t.IPDiagnosticsPage) ? 1 : 0;
	internal static int REST_NET_printNetworkConfigurationPage() => REST_NET_CL_PrintInternalPage(activeNetPrinterIP, InternalPage_t.IPNetworkConfigurationPage) ? 1 : 0;
	internal static int REST_NET_GetErrorWarningList(sbyte*** list) => REST_NET_CL_GetErrorWarningList(activeNetPrinterIP, list) ? 1 : 0;
	internal static int REST_NET_ConfirmErrorWarning() => REST_NET_CL_ConfirmErrorWarning(activeNetPrinterIP) ? 1 : 0;
	internal static int REST_NET_getPageCount(int* pageCount) => REST_NET_CL_GetTotalImpressions(activeNetPrinterIP, pageCount) ? 1 : 0;
	internal static sbyte* REST_NET_getBaseFirmwareVersionString() => REST_NET_CL_GetBaseFirmwareVersionString(activeNetPrinterIP);
	internal static sbyte* REST_NET_GetPrintheadSerial() => REST_NET_CL_GetPrintheadSerial(activeNetPrinterIP);
	internal static int REST_NET_GetNetworkSettings(sbyte** HostName, sbyte** IPv4DomainName, sbyte** IPv6DomainName) => REST_NET_CL_GetNetworkSettings(activeNetPrinterIP, HostName, IPv4DomainName, IPv6DomainName) ? 1 : 0;
	internal static int REST_NET_GetBonjourSettings(int** enabled, sbyte** bonjourServiceName, sbyte** bonjourDomainName, BonjourPrintService** bps) => REST_NET_CL_GetBonjourSettings(activeNetPrinterIP, enabled, bonjourServiceName, bonjourDomainName, bps) ? 1 : 0;
	internal static int REST_NET_getOemValues(OEMValues_t* oemValues) => REST_NET_CL_GetOemValues(activeNetPrinterIP, oemValues) ? 1 : 0;

	internal static int GetWasteInkLevel(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Percent full, 0 to 100.
		return *(int*)((IntPtr)printerStatus + 48) & 0x7F;
	}

	internal static int GetPeelStartTimeout(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 40) & 3;
	}

	internal static int GetPeelPlate(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 40) >> 2 & 1;
	}

	internal static int GetDecapSpitVolume(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 40) >> 4 & 7;
	}
}

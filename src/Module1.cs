/*
 * Reads printer status fields by unpacking bit ranges from a raw PrinterStatus_t block, turns
 * native printer calls that return bool into 1 or 0, and sets a long run of static fields to fixed
 * values. Each status getter takes a block filled elsewhere, such as the one passed to
 * REST_USB_getPrinterStatus, and masks its field out of a word at a fixed byte offset; most of
 * them return -1 for a null pointer. The printer-number checks share noOfPrinters and lastError.
 * The path-based print channel shares PrintChannelOpendByPath, where -1 means no handle is open.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Prepares target by setting the int at offset 20 to 15, the int at offset 16 to 0 and the
	/// first byte to 0, then passes target and source to fjv. The constructed flag stays false only
	/// if fjv throws. In that case the finally block passes the pointers to delete, and the
	/// exception still propagates. A null target performs no writes and sets the flag, so delete is
	/// not called.
	/// </summary>
	internal static void InitStringFromValue(NativeStd.hw* context, NativeStd.gt* target, NativeStd.gt* source)
	{
		// Kept apart from target so that delete in the finally block receives the pointer as it
		// was passed in.
		NativeStd.gt* original = target;
		bool constructed = false;
		try
		{
			// With no target there is nothing to prepare, so the flag is set at once and the
			// finally block skips delete.
			if (target == null)
			{
				constructed = true;
			}
			else
			{
				*(int*)((IntPtr)target + 20) = 15;
				*(int*)((IntPtr)target + 16) = 0;
				*(sbyte*)target = 0;
				fjv(target, source);
				// Set only after fjv returns, so the flag records whether fjv finished without
				// throwing.
				constructed = true;
			}
		}
		finally
		{
			// True only when fjv threw, because both normal paths set the flag before leaving the
			// try block.
			if (!constructed)
			{
				delete(original, target);
			}
		}
	}

	internal static void ResetBsjToOne()
	{
		bsj = 1;
	}

	internal static void ResetBstToTwo()
	{
		bst = 2;
	}

	internal static void ResetBshToFour()
	{
		bsh = 4;
	}

	internal static void ResetBsoDefault()
	{
		bso = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetBswDefault()
	{
		bsw = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetBssDefault()
	{
		bss = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetBskToZero()
	{
		bsk = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetBsvToOne()
	{
		bsv = vc_attributes.AccessType.Read;
	}

	internal static void ResetBsfToTwo()
	{
		bsf = vc_attributes.AccessType.Write;
	}

	internal static void ResetBsmToThree()
	{
		bsm = vc_attributes.AccessType.ReadWrite;
	}

	internal unsafe static sbyte* GetCtimeString(long* _Time)
	{
		// Forwards to the C runtime _ctime64, which returns a pointer to a runtime-owned buffer;
		// the next ctime-family call overwrites that buffer, so copy the text before calling
		// again.
		return _ctime64(_Time);
	}

	internal unsafe static long GetTime64(long* _Time)
	{
		// Forwards to the C runtime _time64, which returns the current time in seconds and also
		// stores it through _Time when that pointer is not null.
		return _time64(_Time);
	}

	internal static void ResetBseToInfinity()
	{
		bse = double.PositiveInfinity;
	}

	/// <summary>
	/// Copies whatever bse holds at the time of the call, so it gives infinity only if
	/// ResetBseToInfinity ran first.
	/// </summary>
	internal static void ResetBsiFromBse()
	{
		bsi = bse;
	}

	/// <summary>
	/// Returns -1 on every call without reading its argument; the same holds for the next three
	/// REST_NET methods.
	/// </summary>
	internal static int REST_NET_GetLabelStatus(LabelStatus_t* labelStatus)
	{
		return -1;
	}

	internal static int REST_NET_GetLabelState(LabelState_t* labelState)
	{
		return -1;
	}

	internal static int REST_NET_GetPrinterOperationMode(OperationMode_t* c)
	{
		return -1;
	}

	internal static int REST_NET_IsLabelRollEmpty(RollEmpty_t* c)
	{
		return -1;
	}

	internal static int REST_NET_IsRollLoaded(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bit 30 of the word at offset 56. For example, a word of 0x40000000 gives 1, and
		// 0x3FFFFFFF gives 0.
		return *(int*)((IntPtr)printerStatus + 56) >> 30 & 1;
	}

	/// <summary>
	/// Returns -1 if either pointer is null. Otherwise it writes bits 27 to 29 of the word at
	/// offset 56 (a value from 0 to 7) into labelState and returns 0, so the status code and the
	/// state travel separately.
	/// </summary>
	internal static int REST_NET_GetLabelState(PrinterStatus_t* printerStatus, LabelState_t* labelState)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		if (labelState == null)
		{
			return -1;
		}
		*(int*)labelState = *(int*)((IntPtr)printerStatus + 56) >> 27 & 7;
		return 0;
	}

	internal static int GetEjectSpeed(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bits 25 to 27. The >> shift on a negative int fills from the sign bit, but the & 7 mask
		// removes those bits, so the result stays between 0 and 7. This applies to every shifted
		// read in this class.
		return *(int*)((IntPtr)printerStatus + 224) >> 25 & 7;
	}

	internal static int GetPeelSpeed(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bits 28 to 30 of the same word that GetEjectSpeed reads, so the two speeds sit side by
		// side in one word.
		return *(int*)((IntPtr)printerStatus + 224) >> 28 & 7;
	}

	internal static int GetCarriageSpeedLimit(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The second byte of the word at offset 44 (bits 8 to 15). GetPrintSpeedLimit reads the
		// low byte of the same word.
		return *(int*)((IntPtr)printerStatus + 44) >> 8 & 0xFF;
	}

	internal static int GetPrintSpeedLimit(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 44) & 0xFF;
	}

	internal static int IsWasteInkContainerMissing(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The word at offset 0 is a flag word: bits 4 to 7 and 8 to 11 are the per-colour bits
		// below, bit 13 is read here, bits 23 and 24 form the applicator status, bit 29 is read by
		// IsServiceNeeded and bit 30 by IsPrintingPaused.
		return *(int*)printerStatus >> 13 & 1;
	}

	internal static int IsServiceNeeded(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)printerStatus >> 29 & 1;
	}

	internal static int IsPrintingPaused(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)printerStatus >> 30 & 1;
	}

	internal static int REST_NET_GetAllowPeelAndApplySequence2BeTriggeredBySPS(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 18 & 1;
	}

	internal static int REST_NET_GetWaitTimeoutSpsTriggeredPeelAndApply(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 52) >> 22 & 3;
	}

	internal static int REST_NET_GetPeelTriggerdBySPS(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 192) >> 18 & 1;
	}

	internal static int REST_NET_GetApplicatorPeelAndApplyStatus(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// A two-bit field, so the result is from 0 to 3; -1 is kept for a null pointer.
		return *(int*)printerStatus >> 23 & 3;
	}

	internal static int REST_NET_GetMultiprintFeatureOn(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 20 & 1;
	}

	internal static int REST_NET_GetMultiprintLabelsInQueue(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Byte 55 is the top byte of the word at offset 52. Reading it as sbyte sign-extends it,
		// and the & 0xF mask keeps only the low nibble. For example, 0xF3 reads as -13, and -13 &
		// 0xF gives 3.
		return *(sbyte*)((IntPtr)printerStatus + 55) & 0xF;
	}

	internal static int REST_NET_GetMultiprintClearQueueBit(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 128) >> 4 & 1;
	}

	internal static int REST_NET_GetExternalDecapSpitControl(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 19 & 1;
	}

	internal unsafe static void ResetBcbToZero()
	{
		bcb = 0;
	}

	internal unsafe static void ResetAuxToZero()
	{
		aux = 0;
	}

	internal unsafe static void ResetBcdToZero()
	{
		bcd = 0;
	}

	internal static void ResetNoOfPrinters()
	{
		noOfPrinters = 0;
	}

	/// <summary>
	/// Valid numbers run from 0 to noOfPrinters - 1, so after ResetNoOfPrinters every number fails.
	/// A failure records PRINTER_NUMBER_OUT_OF_RANGE in lastError, where PrinterGetLastError can
	/// read it, and returns 0.
	/// </summary>
	internal static int checkPrinter(int printerNo)
	{
		if (printerNo < 0 || printerNo >= noOfPrinters)
		{
			lastError = ErrorCode.PRINTER_NUMBER_OUT_OF_RANGE;
			return 0;
		}
		return 1;
	}

	internal static ErrorCode PrinterGetLastError()
	{
		return lastError;
	}

	internal unsafe static sbyte* GetPrinterName(int PrinterNo)
	{
		return getPrinterName(PrinterNo);
	}

	internal unsafe static int REST_USB_getPrinterStatus(int printerNo, PrinterStatus_t* status)
	{
		// The native call fills status; its bool result is turned into 1 on success and 0 on
		// failure. Most wrappers below follow the same pattern.
		if (!getOemsiMediapathDynValues(printerNo, status))
		{
			return 0;
		}
		return 1;
	}

	internal static MACHINE_STATE_t GetPrinterMachineState(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return MACHINE_STATE_t.NO_CONNECTION;
		}
		// The state is stored at offset 256.
		MACHINE_STATE_t machineState = *(MACHINE_STATE_t*)((IntPtr)printerStatus + 256);
		// Only when the state is 22 and bit 2 of the word at offset 8 is set does the method
		// return 26 in its place; every other state is passed through unchanged. GetMachineState
		// returns the raw value without this adjustment.
		if (machineState == (MACHINE_STATE_t)22 && (*(int*)((IntPtr)printerStatus + 8) & 4) == 4)
		{
			return (MACHINE_STATE_t)26;
		}
		return machineState;
	}

	internal static int mm10_to_inch2400(int mm_10)
	{
		if (mm_10 < 0)
		{
			// Converts tenths of a millimetre to 1/2400 inch and rounds half away from zero. For
			// example, 100 becomes 944.88 + 0.5 = 945.38, which truncates to 945. -100 becomes
			// -945.38, which truncates to -945, so the result keeps its symmetry around zero.
			return (int)((double)mm_10 * 2400.0 / 254.0 - 0.5);
		}
		return (int)((double)mm_10 * 2400.0 / 254.0 + 0.5);
	}

	internal static int inch2400_to_mm10(int inch_2400)
	{
		if (inch_2400 < 0)
		{
			// The inverse conversion with the same rounding. For example, 2400 becomes 254.0 +
			// 0.5, which truncates to 254, and 12 becomes 1.27 + 0.5, which truncates to 1.
			return (int)((double)inch_2400 * 254.0 / 2400.0 - 0.5);
		}
		return (int)((double)inch_2400 * 254.0 / 2400.0 + 0.5);
	}

	internal static int GetInkLevelK(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return -1;
		}
		// The four ink levels take the low 7 bits of bytes 7 (K), 6 (C), 5 (M) and 4 (Y). For
		// example, byte 0xE4 reads as sbyte -28, and -28 & 0x7F gives 100.
		return *(sbyte*)((IntPtr)status + 7) & 0x7F;
	}

	internal static int GetInkLevelC(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return -1;
		}
		return *(short*)((IntPtr)status + 6) & 0x7F;
	}

	internal static int GetInkLevelM(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return -1;
		}
		// Shifting the word at offset 4 right by 8 brings byte 5 down before the 7-bit mask is
		// applied.
		return *(int*)((IntPtr)status + 4) >> 8 & 0x7F;
	}

	internal static int GetInkLevelY(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)status + 4) & 0x7F;
	}

	internal static int IsRefilledInkK(PrinterStatus_t* status)
	{
		if (status == null)
		{
			// A null pointer returns 0, the same as a clear flag, so callers cannot tell the two
			// apart. The same holds for the other refill and ink code getters.
			return 0;
		}
		return *(int*)status >> 11 & 1;
	}

	internal static int IsRefilledInkY(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 10 & 1;
	}

	internal static int IsRefilledInkM(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 9 & 1;
	}

	internal static int IsRefilledInkC(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 8 & 1;
	}

	internal static int InkCodeErrorK(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 7 & 1;
	}

	internal static int InkCodeErrorY(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 6 & 1;
	}

	internal static int InkCodeErrorM(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 5 & 1;
	}

	internal static int InkCodeErrorC(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return 0;
		}
		return *(int*)status >> 4 & 1;
	}

	internal static MACHINE_STATE_t GetMachineState(PrinterStatus_t* status)
	{
		if (status == null)
		{
			return MACHINE_STATE_t.NO_CONNECTION;
		}
		return *(MACHINE_STATE_t*)((IntPtr)status + 256);
	}

	internal static void ResetSupportedRestDevicesCount()
	{
		SupportedRestDevicesCount = 0;
	}

	internal unsafe static int GetErrorWarningList(int printerNo, sbyte*** ErrorList)
	{
		if (!getErrorWarningList(printerNo, ErrorList))
		{
			return 0;
		}
		return 1;
	}

	internal static int ConfirmErrorWarning(int printerNo)
	{
		if (!confirmErrorWarning(printerNo))
		{
			return 0;
		}
		return 1;
	}

	internal static int AlignPrintHead(int printerNo)
	{
		if (!alignPrintHead(printerNo))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static void ResetErrWrnList()
	{
		ErrWrnList = 0;
	}

	internal unsafe static int getPageCount(int PrinterNo, int* pageCount)
	{
		if (!getTotalImpressions(PrinterNo, pageCount))
		{
			return 0;
		}
		return 1;
	}

	internal static int capPrintHead(int PrinterNo)
	{
		// Sends command 36 and returns REST_USB_COMMAND's result unchanged, not a normalised 1 or
		// 0.
		return REST_USB_COMMAND(PrinterNo, 36);
	}

	internal unsafe static int GetInkLevels(int printerNo, InkLevel_t* inkLevel)
	{
		if (!GetInkLevel(printerNo, inkLevel))
		{
			return 0;
		}
		return 1;
	}

	internal static int printCleaningVerificationPage(int printerNo)
	{
		if (!printInternalPage(printerNo, InternalPage_t.IPCleaningVerificationPage))
		{
			return 0;
		}
		return 1;
	}

	internal static int REST_USB_printDiagnosticsPage(int printerNo)
	{
		if (!printInternalPage(printerNo, InternalPage_t.IPDiagnosticsPage))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static sbyte* getBaseFirmwareVersionString(int printerNo)
	{
		return GetBaseFirmwareVersionString(printerNo);
	}

	internal static void ResetBvxToTen()
	{
		bvx = 10;
	}

	internal static void ResetBvnToEleven()
	{
		bvn = 11;
	}

	internal static void ResetBvtDefault()
	{
		bvt = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetBwaDefault()
	{
		bwa = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetBvwDefault()
	{
		bvw = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetBvpToZero()
	{
		bvp = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetBvzToOne()
	{
		bvz = vc_attributes.AccessType.Read;
	}

	internal static void ResetBvmToTwo()
	{
		bvm = vc_attributes.AccessType.Write;
	}

	internal static void ResetBvrToThree()
	{
		bvr = vc_attributes.AccessType.ReadWrite;
	}

	internal unsafe static int getOemValues(int printerNo, OEMValues_t* oemValues)
	{
		if (!GetOemValues(printerNo, oemValues))
		{
			return 0;
		}
		return 1;
	}

	internal static int printNetworkConfigurationPage(int printerNo)
	{
		if (!printInternalPage(printerNo, InternalPage_t.IPNetworkConfigurationPage))
		{
			return 0;
		}
		return 1;
	}

	internal static int USB_printInkDeliverySystemReport(int printerNo)
	{
		// Sends tap sequence 60 over USB and turns the bool result into 1 or 0.
		if (!USB_SEND_TAP_SEQ(printerNo, 60))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static int REST_USB_GetProductUsage(int printerNo, ProductUsage_t* pu)
	{
		return REST_USB_CL_GetProductUsage(printerNo, pu);
	}

	internal unsafe static sbyte* GetMachineStateString(MACHINE_STATE_t ms)
	{
		return getMachineStateString(ms);
	}

	internal unsafe static int REST_USB_GetNetworkSettings(int printerNo, sbyte** HostName, sbyte** IPv4DomainName, sbyte** IPv6DomainName)
	{
		if (!REST_USB_CL_GetNetworkSettings(printerNo, HostName, IPv4DomainName, IPv6DomainName))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static int REST_USB_SetNetworkSettings(int printerNo, sbyte* HostName, sbyte* IPv4DomainName, sbyte* IPv6DomainName)
	{
		if (!REST_USB_CL_SetNetworkSettings(printerNo, HostName, IPv4DomainName, IPv6DomainName))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static int printFromBuffer(int PrinterNo, void* buffer, int size)
	{
		if (!writeToPrintChannel(PrinterNo, (sbyte*)buffer, size))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static int REST_USB_GetBonjourSettings(int PrinterNo, int** enabled, sbyte** bonjourServiceName, sbyte** bonjourDomainName, BonjourPrintService** bps)
	{
		if (!REST_USB_CL_GetBonjourSettings(PrinterNo, enabled, bonjourServiceName, bonjourDomainName, bps))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static int REST_USB_SetBonjourSettings(int PrinterNo, int enabled, sbyte* bonjourServiceName, sbyte* bonjourDomainName, BonjourPrintService bps)
	{
		if (!REST_USB_CL_SetBonjourSettings(PrinterNo, enabled, bonjourServiceName, bonjourDomainName, bps))
		{
			return 0;
		}
		return 1;
	}

	internal unsafe static sbyte* REST_USB_GetPrintheadSerial(int printerNo)
	{
		return REST_USB_CL_GetPrintheadSerial(printerNo);
	}

	internal static int REST_USB_DoPowerCycle(int printerNo)
	{
		// Repeats checkPrinter's range test inline, setting lastError in the same way before any
		// native call is made.
		if (printerNo < 0 || printerNo >= noOfPrinters)
		{
			lastError = ErrorCode.PRINTER_NUMBER_OUT_OF_RANGE;
			return 0;
		}
		return REST_USB_CL_DoPowerCycle(printerNo);
	}

	internal static void ResetByaDefault()
	{
		bya = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetBygDefault()
	{
		byg = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetByeDefault()
	{
		bye = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetBxwToZero()
	{
		bxw = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetByfToOne()
	{
		byf = vc_attributes.AccessType.Read;
	}

	internal static void ResetBxrToTwo()
	{
		bxr = vc_attributes.AccessType.Write;
	}

	internal static void ResetBxyToThree()
	{
		bxy = vc_attributes.AccessType.ReadWrite;
	}

	internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
	{
		return pyh(_Str, _SubStr);
	}

	internal static void ResetBxqToInfinity()
	{
		bxq = double.PositiveInfinity;
	}

	internal static void ResetBxvFromBxq()
	{
		bxv = bxq;
	}

	internal static void ResetSupportedPrinterCount()
	{
		SupportedPrinterCount = 0;
	}

	internal static void ResetPrintChannelHandle()
	{
		// The value -1 is the sentinel that OpenPrinterByPath and ClosePrinterPath test for "no
		// handle open".
		PrintChannelOpendByPath = new IntPtr(-1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OpenPrinterByPath(char* path)
	{
		// Win32 CreateFileW with GENERIC_READ | GENERIC_WRITE (0xC0000000), shared read and write
		// (3), and OPEN_EXISTING (3), so it fails when the path does not exist. A failure stores
		// INVALID_HANDLE_VALUE, which is the same -1 sentinel.
		PrintChannelOpendByPath = CreateFileW(path, 3221225472u, 3, 0, 3, 0, 0);
		return PrintChannelOpendByPath != new IntPtr(-1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ClosePrinterPath()
	{
		// Returns false when nothing is open, so a second close in a row does nothing.
		if (PrintChannelOpendByPath == new IntPtr(-1))
		{
			return false;
		}
		CloseHandle(PrintChannelOpendByPath);
		// Putting the sentinel back lets a later OpenPrinterByPath start fresh and stops
		// CloseHandle from being called twice on the same handle.
		PrintChannelOpendByPath = new IntPtr(-1);
		return true;
	}

	internal static void ResetErrorWarningListBodySize()
	{
		ErrorWarningListBodySize = 0;
	}

	internal unsafe static void ResetBcbToZeroAlt()
	{
		bcb = 0;
	}

	internal unsafe static void ResetAuxToZeroAlt()
	{
		aux = 0;
	}

	internal unsafe static void ResetBcdToZeroAlt()
	{
		bcd = 0;
	}

	internal static int GetMediaType(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 2 & 7;
	}

	internal static int GetLeftMargin(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return 0;
		}
		return *(int*)((IntPtr)printerStatus + 16);
	}

	internal static int GetTopMargin(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return 0;
		}
		return *(int*)((IntPtr)printerStatus + 12);
	}

	internal static int GetEjectPositionOffset(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return 0;
		}
		// In the word at offset 52, bits 4 to 14 hold an 11-bit magnitude and bit 15 holds its
		// sign.
		int raw = *(int*)((IntPtr)printerStatus + 52);
		int magnitude = raw >> 4 & 0x7FF;
		// For example, raw 0x8190 gives magnitude (0x8190 >> 4) & 0x7FF = 25, and because bit 15
		// is set the result is -25. A null pointer returns 0, which is also a valid offset.
		return (raw & 0x8000) != 0 ? -magnitude : magnitude;
	}

	internal static int GetPpsLevel(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The low nibble of the word at offset 36 is mapped to a level: 4 gives 0, 0 to 2 give 1
		// to 3, and 3 or any value from 5 to 15 gives -1, the same value as a null pointer.
		switch (*(int*)((IntPtr)printerStatus + 36) & 0xF)
		{
		case 0:
			return 1;
		case 1:
			return 2;
		case 2:
			return 3;
		case 3:
			return -1;
		case 4:
			return 0;
		}
		return -1;
	}

	internal static int GetBottomOverSprayOffset(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bits 21 to 24 of the word at offset 44, a value from 0 to 15.
		return *(int*)((IntPtr)printerStatus + 44) >> 21 & 0xF;
	}

	internal static int GetCancelWiderJobs(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 8 & 1;
	}

	internal static int GetLabelPair(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 11 & 1;
	}

	internal static int GetLabelHeight(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The word at offset 56 holds the label height in bits 0 to 15, the gap in bits 16 to 26,
		// the label state in bits 27 to 29 and roll loaded in bit 30.
		return *(int*)((IntPtr)printerStatus + 56) & 0xFFFF;
	}

	internal static int GetGapHeight(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The short at offset 58 is the upper half of the word at offset 56. Masking it with 0x7FF
		// keeps bits 16 to 26 and leaves out the label state bits above them.
		return *(short*)((IntPtr)printerStatus + 58) & 0x7FF;
	}

	internal static int GetDryTime(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 36) >> 4 & 0xF;
	}

	internal static int GetPreJobCloggRecoverySpitCycles(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The short at offset 38 starts at bit 16 of the word at offset 36, so this reads bits 16
		// to 19. GetPpsLevel reads bits 0 to 3 of that word and GetDryTime reads bits 4 to 7.
		return *(short*)((IntPtr)printerStatus + 38) & 0xF;
	}

	internal static int GetAutoCapTimeout(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bits 0 to 11 of the word at offset 32. GetGrabDelay reads 7 bits from byte 35, the top
		// byte of the same word.
		return *(int*)((IntPtr)printerStatus + 32) & 0xFFF;
	}

	internal static int GetGrabDelay(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(sbyte*)((IntPtr)printerStatus + 35) & 0x7F;
	}

	internal static int GetAutoTeach(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 14 & 1;
	}

	internal static int REST_USB_GetEjectType(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 9 & 3;
	}

	internal static int REST_USB_GetEjectTypeNPage(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Bits 25 to 30 of the word at offset 44, a value from 0 to 63.
		return *(int*)((IntPtr)printerStatus + 44) >> 25 & 0x3F;
	}

	internal static int GetMediaWidth(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// Byte 62 only; the 0xFF mask discards the high byte of the short.
		return *(short*)((IntPtr)printerStatus + 62) & 0xFF;
	}

	internal static int GetUnloadToFront(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 17 & 1;
	}

	internal static int GetAutoLoad(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 15 & 1;
	}

	internal static int IsTeachInProgress(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 52) >> 21 & 1;
	}

	internal static int GetGapTeachStatus(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 52) >> 19 & 1;
	}

	internal static int GetBmTeachStatus(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 52) >> 20 & 1;
	}

	internal static int IsRollLoaded(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 56) >> 30 & 1;
	}

	internal static int REST_USB_GetMultiprintClearQueueBit(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 128) >> 4 & 1;
	}

	internal static int REST_USB_GetMultiprintLabelsInQueue(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(sbyte*)((IntPtr)printerStatus + 55) & 0xF;
	}

	internal static int REST_USB_GetMultiprintFeatureOn(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 20 & 1;
	}

	internal static int REST_USB_GetExternalDecapSpitControl(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 19 & 1;
	}

	internal static int REST_USB_LoadRoll(int PrinterNo)
	{
		// Sends command 37 only for an in-range printer number; otherwise checkPrinter has already
		// set lastError and the method returns 0. REST_USB_UnloadRoll does the same with command
		// 38.
		if (checkPrinter(PrinterNo) != 0)
		{
			return REST_USB_CL_GENERIC_CMD(PrinterNo, 37, 0, 0, 0, 0);
		}
		return 0;
	}

	internal static int REST_USB_UnloadRoll(int PrinterNo)
	{
		if (checkPrinter(PrinterNo) != 0)
		{
			return REST_USB_CL_GENERIC_CMD(PrinterNo, 38, 0, 0, 0, 0);
		}
		return 0;
	}

	internal static int GetMechSkuType(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 5 & 7;
	}

	internal static int GetLabelState(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 56) >> 27 & 7;
	}

	internal static int GetCutTearWaitForSignal(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		// The short at offset 194 starts at bit 16 of the word at offset 192, which also holds the
		// SPS peel bit 18.
		return *(short*)((IntPtr)printerStatus + 194) & 1;
	}

	internal static int REST_USB_GetAllowPeelAndApplySequence2BeTriggeredBySPS(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 28) >> 18 & 1;
	}

	internal static int REST_USB_GetWaitTimeoutSpsTriggeredPeelAndApply(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 52) >> 22 & 3;
	}

	internal static int REST_USB_GetPeelTriggerdBySPS(PrinterStatus_t* printerStatus)
	{
		if (printerStatus == null)
		{
			return -1;
		}
		return *(int*)((IntPtr)printerStatus + 192) >> 18 & 1;
	}

	internal static void ResetBzbDefault()
	{
		bzb = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetBzgDefault()
	{
		bzg = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetBzeDefault()
	{
		bze = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetByxToZero()
	{
		byx = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetBzfToOne()
	{
		bzf = vc_attributes.AccessType.Read;
	}

	internal static void ResetBywToTwo()
	{
		byw = vc_attributes.AccessType.Write;
	}

	internal static void ResetByzToThree()
	{
		byz = vc_attributes.AccessType.ReadWrite;
	}

	internal static void ResetBzpDefault()
	{
		bzp = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetBzuDefault()
	{
		bzu = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetBzsDefault()
	{
		bzs = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetBzlToZero()
	{
		bzl = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetBztToOne()
	{
		bzt = vc_attributes.AccessType.Read;
	}

	internal static void ResetBzkToTwo()
	{
		bzk = vc_attributes.AccessType.Write;
	}

	internal static void ResetBznToThree()
	{
		bzn = vc_attributes.AccessType.ReadWrite;
	}

	internal static void ResetCafDefault()
	{
		caf = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetCakDefault()
	{
		cak = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetCaiDefault()
	{
		cai = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetCabToZero()
	{
		cab = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetCajToOne()
	{
		caj = vc_attributes.AccessType.Read;
	}

	internal static void ResetCaaToTwo()
	{
		caa = vc_attributes.AccessType.Write;
	}

	internal static void ResetCadToThree()
	{
		cad = vc_attributes.AccessType.ReadWrite;
	}

	internal static void ResetCelDefault()
	{
		cel = vc_attributes.YesNoMaybe.Maybe;
	}

	internal static void ResetCetDefault()
	{
		cet = vc_attributes.YesNoMaybe.Yes;
	}

	internal static void ResetCerDefault()
	{
		cer = vc_attributes.YesNoMaybe.No;
	}

	internal static void ResetCehToZero()
	{
		ceh = vc_attributes.AccessType.NoAccess;
	}

	internal static void ResetCesToOne()
	{
		ces = vc_attributes.AccessType.Read;
	}

	internal static void ResetCedToTwo()
	{
		ced = vc_attributes.AccessType.Write;
	}

	internal static void ResetCejToThree()
	{
		cej = vc_attributes.AccessType.ReadWrite;
	}

	internal static void ResetCecToInfinity()
	{
		cec = double.PositiveInfinity;
	}

	internal static void ResetCegFromCec()
	{
		// Like ResetBsiFromBse, this copies cec's current value, so run ResetCecToInfinity first.
		ceg = cec;
	}

	internal static void ResetCemToThirtyTwo()
	{
		cem = 32;
	}

	internal unsafe static void ResizeStringBuffer(NativeStd.gt* text, uint newSize)
	{
		// Treats the int at offset 16 as the current size.
		uint currentSize = (uint)(*(int*)((IntPtr)text + 16));
		if (newSize <= currentSize)
		{
			// When the new size is at most the current size, it calls fmt with the new size and
			// uint.MaxValue as the third argument. For example, going from 10 to 4 calls fmt(text,
			// 4, uint.MaxValue), and an equal size also takes this branch.
			fmt(text, newSize, uint.MaxValue);
		}
		else
		{
			// Otherwise it passes only the difference to fjw. For example, going from 10 to 14
			// calls fjw(text, 4, 0).
			fjw(text, newSize - currentSize, 0);
		}
	}

	internal unsafe static msclr.interop.details.vm* AllocateVmBuffer(msclr.interop.details.vm* buffer, uint size)
	{
		*(int*)buffer = mdw(size);
		return buffer;
	}

	internal unsafe static void FreeVmBuffer(msclr.interop.details.vm* buffer)
	{
		jsm(*(int*)buffer);
	}
}

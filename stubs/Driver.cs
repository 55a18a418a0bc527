// Stand-in for the printer's driver, because no printer is attached to these machines: the
// transport calls that Module1 makes, answered by the simulated printers of SimPrinter. USB
// printers are addressed by their number in the last enumeration, network printers by IP.

internal unsafe partial class Module1
{
	internal static int REST_USB_CL_FindPrinters() => SimPrinter.FindUsb();
	internal static bool getOemsiMediapathDynValues(int n, PrinterStatus_t* status) => SimPrinter.Usb(n)?.ReadStatus(status) ?? false;
	internal static int REST_USB_CL_GENERIC_CMD(int n, int cmd, int a, int b, int c, int d) => SimPrinter.Usb(n)?.Command(cmd, a, b) ?? 0;
	internal static int REST_USB_COMMAND(int n, int cmd) => REST_USB_CL_GENERIC_CMD(n, cmd, 0, 0, 0, 0);
	internal static bool USB_SEND_TAP_SEQ(int n, int code) => SimPrinter.Usb(n)?.PrintPages(1) ?? false;
	internal static bool printInternalPage(int n, InternalPage_t page) => SimPrinter.Usb(n)?.PrintPages(1) ?? false;
	internal static bool alignPrintHead(int n) => SimPrinter.Usb(n)?.PrintPages(1) ?? false;
	internal static bool writeToPrintChannel(int n, sbyte* data, int size) => SimPrinter.Usb(n)?.Print(data, size) ?? false;
	internal static sbyte* getPrinterName(int n) => SimPrinter.Ansi(SimPrinter.Usb(n)?.Name);
	internal static bool GetInkLevel(int n, InkLevel_t* ink) => SimPrinter.Usb(n)?.GetInk(ink) ?? false;
	internal static bool getTotalImpressions(int n, int* pageCount) => SimPrinter.Usb(n)?.GetPageCount(pageCount) ?? false;
	internal static bool GetOemValues(int n, OEMValues_t* oem) => SimPrinter.Usb(n)?.GetOem(oem) ?? false;
	internal static sbyte* GetBaseFirmwareVersionString(int n) => SimPrinter.Ansi(SimPrinter.Usb(n)?.Firmware);
	internal static bool getErrorWarningList(int n, sbyte*** list) => SimPrinter.Usb(n)?.GetErrors(list) ?? false;
	internal static bool confirmErrorWarning(int n) => SimPrinter.Usb(n)?.ConfirmErrors() ?? false;
	internal static sbyte* getMachineStateString(MACHINE_STATE_t state) => SimPrinter.Ansi(state.ToString().Replace("MACHINE_", "").Replace('_', ' '));
	internal static int REST_USB_CL_GetProductUsage(int n, ProductUsage_t* pu) => SimPrinter.Usb(n)?.GetUsage(pu) ?? 0;
	internal static sbyte* REST_USB_CL_GetPrintheadSerial(int n) => SimPrinter.Ansi(SimPrinter.Usb(n)?.HeadSerial);
	internal static bool REST_USB_CL_GetNetworkSettings(int n, sbyte** host, sbyte** ipv4, sbyte** ipv6) => SimPrinter.Usb(n)?.GetNetwork(host, ipv4, ipv6) ?? false;
	internal static bool REST_USB_CL_SetNetworkSettings(int n, sbyte* host, sbyte* ipv4, sbyte* ipv6) => SimPrinter.Usb(n)?.SetNetwork(host, ipv4, ipv6) ?? false;
	internal static bool REST_USB_CL_GetBonjourSettings(int n, int** enabled, sbyte** name, sbyte** domain, BonjourPrintService** bps) => SimPrinter.Usb(n)?.GetBonjour(enabled, name, domain, bps) ?? false;
	internal static bool REST_USB_CL_SetBonjourSettings(int n, int enabled, sbyte* name, sbyte* domain, BonjourPrintService bps) => SimPrinter.Usb(n)?.SetBonjour(enabled, name, domain, bps) ?? false;
	internal static int REST_USB_CL_DoPowerCycle(int n) => SimPrinter.Usb(n)?.PowerCycle() ?? 0;

	internal static int REST_NET_CL_FindPrinters() => SimPrinter.FindNet();
	internal static sbyte* REST_NET_CL_GetFoundPrinterIP(int number) => SimPrinter.FoundNetIP(number);
	internal static sbyte* REST_NET_CL_GetPrinterName(sbyte* ip) => SimPrinter.Ansi(SimPrinter.Net(ip)?.Name);
	internal static bool REST_NET_CL_GetPrinterStatus(sbyte* ip, PrinterStatus_t* status) => SimPrinter.Net(ip)?.ReadStatus(status) ?? false;
	internal static int REST_NET_CL_GENERIC_CMD(sbyte* ip, int cmd, int a, int b, int c, int d) => SimPrinter.Net(ip)?.Command(cmd, a, b) ?? 0;
	internal static bool REST_NET_CL_PrintInternalPage(sbyte* ip, InternalPage_t page) => SimPrinter.Net(ip)?.PrintPages(1) ?? false;
	internal static bool REST_NET_CL_AlignPrintHead(sbyte* ip) => SimPrinter.Net(ip)?.PrintPages(1) ?? false;
	internal static bool REST_NET_CL_Print(sbyte* ip, sbyte* data, int size) => SimPrinter.Net(ip)?.Print(data, size) ?? false;
	internal static int REST_NET_CL_GetProductUsage(sbyte* ip, ProductUsage_t* pu) => SimPrinter.Net(ip)?.GetUsage(pu) ?? 0;
	internal static bool REST_NET_CL_GetErrorWarningList(sbyte* ip, sbyte*** list) => SimPrinter.Net(ip)?.GetErrors(list) ?? false;
	internal static bool REST_NET_CL_ConfirmErrorWarning(sbyte* ip) => SimPrinter.Net(ip)?.ConfirmErrors() ?? false;
	internal static bool REST_NET_CL_GetTotalImpressions(sbyte* ip, int* pageCount) => SimPrinter.Net(ip)?.GetPageCount(pageCount) ?? false;
	internal static sbyte* REST_NET_CL_GetBaseFirmwareVersionString(sbyte* ip) => SimPrinter.Ansi(SimPrinter.Net(ip)?.Firmware);
	internal static sbyte* REST_NET_CL_GetPrintheadSerial(sbyte* ip) => SimPrinter.Ansi(SimPrinter.Net(ip)?.HeadSerial);
	internal static bool REST_NET_CL_GetNetworkSettings(sbyte* ip, sbyte** host, sbyte** ipv4, sbyte** ipv6) => SimPrinter.Net(ip)?.GetNetwork(host, ipv4, ipv6) ?? false;
	internal static bool REST_NET_CL_GetBonjourSettings(sbyte* ip, int** enabled, sbyte** name, sbyte** domain, BonjourPrintService** bps) => SimPrinter.Net(ip)?.GetBonjour(enabled, name, domain, bps) ?? false;
	internal static bool REST_NET_CL_GetOemValues(sbyte* ip, OEMValues_t* oem) => SimPrinter.Net(ip)?.GetOem(oem) ?? false;
}

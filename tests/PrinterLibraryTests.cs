/*
 * Calls Module1's printer functions directly, with no form. Each test writes a fresh settings file
 * naming one USB printer and one network printer, rebuilds both printer lists from it, and then
 * talks to USB printer 0 or the active network printer. The theories run once per connection type,
 * so the USB and network entry points are held to the same expectations. Status is read into a
 * PrinterStatus_t and picked apart by getters that take a pointer to it, which is why the class is
 * unsafe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Module1's printer calls against the stand-in printers of stubs/, each test with its own
/// settings file: one USB printer (number 0) and one network printer (made active).
/// </summary>
public unsafe class PrinterLibraryTests
{
	/// <summary>
	/// Shape shared by the status getters, so Module1's getter method groups, and lambdas wrapping
	/// the ones that return an enum, can sit side by side and be applied to a status filled by
	/// Read.
	/// </summary>
	private delegate int Getter(Module1.PrinterStatus_t* status);

	/// <summary>
	/// The output folder is given relative to the settings folder, and the [usb] section's listed
	/// error is the one ListedErrorIsReportedUntilConfirmed expects.
	/// </summary>
	private const string Printers = "output=out\n[usb]\nname=Printer [CJ2C0001]\nerror=Cutter jam\n[net]\nname=Printer [CJ2P0002]\nip=127.0.0.3\n";

	/// <summary>
	/// Writes printers.ini into a new random temp folder, points the environment variable at it,
	/// then builds the USB and network lists and selects network printer 0, asserting 1 from each
	/// call. Returns the folder so a test can find its output or rewrite the file; the folders are
	/// not deleted.
	/// </summary>
	private static string UseSettings(string text)
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "printers.ini"), text);
		Environment.SetEnvironmentVariable("BRAVEVIK_PRINTERS", Path.Combine(folder, "printers.ini"));
		Assert.Equal(1, Module1.InitPrinterList());
		Assert.Equal(1, Module1.InitNetPrinterList());
		Assert.Equal(1, Module1.REST_NET_setActivePrinterNum(0));
		return folder;
	}

	/// <summary>
	/// The USB call signals success with 1, while the network call already returns a bool.
	/// </summary>
	private static bool Read(bool usb, Module1.PrinterStatus_t* status)
	{
		return usb ? Module1.REST_USB_getPrinterStatus(0, status) == 1 : Module1.REST_NET_getPrinterStatus(status);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EverySettingComesBackFromItsGetter(bool usb)
	{
		UseSettings(Printers);
		// Each entry gives the USB setter, the network setter, the getter to check and the value
		// it must report. Entries run in order, and some rely on the one before. The two that set
		// nothing (v => 1) check state left by loading the roll and by teaching the sensor.
		// Unloading follows loading. The waste ink level must be 1 after cleaning and 0 again
		// after the reset. Setters that ignore v are still compared against value, so moving or
		// removing an entry can break its neighbours.
		var pairs = new (Func<int, int> usb, Func<int, int> net, Getter get, int value)[]
		{
			(v => Module1.REST_USB_SetMediaType(0, (MediaType_t)v), v => Module1.REST_NET_SetMediaType((MediaType_t)v), Module1.GetMediaType, 1),
			(v => Module1.REST_USB_LoadRoll(0), v => Module1.REST_NET_LoadRoll(), Module1.GetLabelState, (int)LabelState_t.LabelLoaded),
			(v => 1, v => 1, Module1.IsRollLoaded, 1),
			(v => Module1.REST_USB_UnloadRoll(0), v => Module1.REST_NET_UnloadRoll(), Module1.IsRollLoaded, 0),
			(v => Module1.REST_USB_TeachGapBmSensor(0), v => Module1.REST_NET_TeachGapBmSensor(), Module1.IsTeachInProgress, 1),
			(v => 1, v => 1, Module1.GetGapTeachStatus, 1),
			(v => Module1.REST_USB_setMargins(0, v, 0), v => Module1.REST_NET_setMargins(v, 0), Module1.GetLeftMargin, 945),
			(v => Module1.REST_USB_setMargins(0, 0, v), v => Module1.REST_NET_setMargins(0, v), Module1.GetTopMargin, 472),
			(v => Module1.REST_USB_setEjectPositionOffset(0, v), Module1.REST_NET_setEjectPositionOffset, Module1.GetEjectPositionOffset, -20),
			(v => Module1.setPpsLevel(0, (Module1.PpsLevel)v), v => Module1.REST_NET_SetPpsLevel((Module1.PpsLevel)v), Module1.GetPpsLevel, 0),
			(v => Module1.REST_USB_SetMultiprintFeature(0, v), Module1.REST_NET_SetMultiprintFeature, Module1.REST_USB_GetMultiprintFeatureOn, 1),
			(v => Module1.REST_USB_SetMultiprintClearQueueBit(0), v => Module1.REST_NET_SetMultiprintClearQueueBit(), Module1.REST_USB_GetMultiprintClearQueueBit, 1),
			(v => Module1.REST_USB_AllowPeelAndApplySequence2BeTriggeredBySPS(0, v), Module1.REST_NET_AllowPeelAndApplySequence2BeTriggeredBySPS, Module1.REST_USB_GetAllowPeelAndApplySequence2BeTriggeredBySPS, 1),
			(v => Module1.REST_USB_SetWaitTimeoutSpsTriggeredPeelAndApply(0, v), Module1.REST_NET_SetWaitTimeoutSpsTriggeredPeelAndApply, Module1.REST_USB_GetWaitTimeoutSpsTriggeredPeelAndApply, 3),
			(v => Module1.REST_USB_SetCutTearWaitForSignal(0, v == 1), v => Module1.REST_NET_SetCutTearWaitForSignal(v == 1), Module1.GetCutTearWaitForSignal, 1),
			(v => Module1.REST_USB_SetEjectType(0, (EjectType_t)v), v => Module1.REST_NET_SetEjectType((EjectType_t)v), Module1.REST_USB_GetEjectType, 2),
			(v => Module1.REST_USB_SetEjectTypeNPage(0, v), Module1.REST_NET_SetEjectTypeNPage, Module1.REST_USB_GetEjectTypeNPage, 42),
			(v => Module1.REST_USB_SetPrintSpeedLimit(0, v), Module1.REST_NET_SetPrintSpeedLimit, Module1.GetPrintSpeedLimit, 200),
			(v => Module1.REST_USB_SetCarriageSpeedLimit(0, v), Module1.REST_NET_SetCarriageSpeedLimit, Module1.GetCarriageSpeedLimit, 150),
			(v => Module1.REST_USB_SetEjectSpeed(0, v), Module1.REST_NET_SetEjectSpeed, Module1.GetEjectSpeed, 6),
			(v => Module1.REST_USB_SetPeelSpeed(0, v), Module1.REST_NET_SetPeelSpeed, Module1.GetPeelSpeed, 5),
			(v => Module1.REST_USB_SetGrabDelay(0, v), Module1.REST_NET_SetGrabDelay, Module1.GetGrabDelay, 100),
			(v => Module1.setAutoCapTimeout(0, v), Module1.REST_NET_SetAutoCapTimeout, Module1.GetAutoCapTimeout, 3000),
			(v => Module1.setDryTime(0, v), Module1.REST_NET_SetDryTime, Module1.GetDryTime, 9),
			(v => Module1.setPreJobCloggRecoverySpitCycles(0, v), Module1.REST_NET_SetPreJobCloggRecoverySpitCycles, Module1.GetPreJobCloggRecoverySpitCycles, 7),
			(v => Module1.REST_USB_SetCancelWiderJobs(0, v), Module1.REST_NET_SetCancelWiderJobs, Module1.GetCancelWiderJobs, 1),
			(v => Module1.REST_USB_SetMediaWidth(0, v), Module1.REST_NET_SetMediaWidth, Module1.GetMediaWidth, 108),
			(v => Module1.REST_USB_SetLabelPair(0, v), Module1.REST_NET_SetLabelPair, Module1.GetLabelPair, 1),
			(v => Module1.REST_USB_SetAutoLoad(0, v), Module1.REST_NET_SetAutoLoad, Module1.GetAutoLoad, 1),
			(v => Module1.REST_USB_SetUnloadToFront(0, v == 1), v => Module1.REST_NET_SetUnloadToFront(v == 1), Module1.GetUnloadToFront, 1),
			(v => Module1.REST_USB_SetBottomOverSprayOffset(0, v), Module1.REST_NET_SetBottomOverSprayOffset, Module1.GetBottomOverSprayOffset, 1),
			(v => Module1.REST_USB_ChangeMechSku(0, v), Module1.REST_NET_ChangeMechSku, Module1.GetMechSkuType, 6),
			(v => Module1.REST_USB_SetExternalDecapSpitControl(0, v), Module1.REST_NET_SetExternalDecapSpitControl, Module1.REST_USB_GetExternalDecapSpitControl, 1),
			(v => Module1.REST_USB_SetDecapSpitVolume(0, v), Module1.REST_NET_SetDecapSpitVolume, Module1.GetDecapSpitVolume, 5),
			(v => Module1.REST_USB_SetPeelStartTimeout(0, v), Module1.REST_NET_SetPeelStartTimeout, Module1.GetPeelStartTimeout, 2),
			(v => Module1.REST_USB_SetPeelPlate(0, v), Module1.REST_NET_SetPeelPlate, Module1.GetPeelPlate, 1),
			(v => Module1.REST_USB_SetPageSize(0, v), Module1.REST_NET_SetPageSize, Module1.GetLabelHeight, 2400),
			(v => Module1.cleanPrinthead(0, 1), v => Module1.REST_NET_cleanPrinthead(1), Module1.GetWasteInkLevel, 1),
			(v => Module1.resetWasteInkContainerCurrentLiquidLevel(0), v => Module1.REST_NET_resetWasteInkContainerCurrentLiquidLevel(), Module1.GetWasteInkLevel, 0),
		};
		// Failing indexes are collected rather than asserted inside the loop, so one run reports
		// every broken setting at once. An entry fails if its setter does not return 1, the status
		// read fails, or the getter disagrees.
		List<int> wrong = new List<int>();
		for (int i = 0; i < pairs.Length; i++)
		{
			Module1.PrinterStatus_t status;
			int sent = usb ? pairs[i].usb(pairs[i].value) : pairs[i].net(pairs[i].value);
			if (sent != 1 || !Read(usb, &status) || pairs[i].get(&status) != pairs[i].value)
			{
				wrong.Add(i);
			}
		}
		Assert.Empty(wrong);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PrintJobArrivesInTheOutputFolderAndCountsPages(bool usb)
	{
		string folder = UseSettings(Printers);
		// The bytes must land unchanged as the only file in the out folder beneath the settings
		// folder, and the printer must then count 2 pages for this job; the network call takes the
		// same buffer as sbyte.
		byte[] job = { 65, 12, 66, 12 };
		int pages;
		fixed (byte* data = job)
		{
			Assert.Equal(1, usb ? Module1.printFromBuffer(0, data, job.Length) : Module1.REST_NET_Print((sbyte*)data, job.Length));
		}
		Assert.Equal(job, File.ReadAllBytes(Directory.GetFiles(Path.Combine(folder, "out")).Single()));
		Assert.Equal(1, usb ? Module1.getPageCount(0, &pages) : Module1.REST_NET_getPageCount(&pages));
		Assert.Equal(2, pages);
	}

	[Fact]
	public void ListedErrorIsReportedUntilConfirmed()
	{
		UseSettings(Printers);
		sbyte** list;
		// Reading twice shows that reading alone does not clear the error. The list ends with a
		// null entry, so a null list[1] means Cutter jam is the only one.
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(1, Module1.GetErrorWarningList(0, &list));
			Assert.Equal("Cutter jam", new string(list[0]));
			Assert.True(list[1] == null);
		}
		// Once the error is confirmed, the call still succeeds, but the list is empty and its
		// first slot is already null.
		Assert.Equal(1, Module1.ConfirmErrorWarning(0));
		Assert.Equal(1, Module1.GetErrorWarningList(0, &list));
		Assert.True(list[0] == null);
	}

	[Fact]
	public void PrinterRemovedFromSettingsStopsAnswering()
	{
		string folder = UseSettings(Printers);
		Module1.PrinterStatus_t status;
		Assert.Equal(1, Module1.setDryTime(0, 4));
		// Renaming the section leaves no [usb] printer. Until the list is rebuilt, USB reads fail,
		// while the network printer, whose list was not touched, still answers.
		File.WriteAllText(Path.Combine(folder, "printers.ini"), Printers.Replace("[usb]", "[usb2]"));
		Assert.False(Read(true, &status));
		Assert.True(Read(false, &status));
		// After the rebuild, USB printer 0 answers again, but its dry time reads 0 instead of the
		// 4 set earlier, so the setting does not carry over to the relisted printer.
		Assert.Equal(1, Module1.InitPrinterList());
		Assert.True(Read(true, &status));
		Assert.Equal(0, Module1.GetDryTime(&status));
	}
}

// Stand-in for the printers, because none is attached to these machines: simulates, inside the
// program's process, the printers listed in the settings file (stubs/printers.ini).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// One simulated printer. It keeps its status block in the layout that Module1's decoders read
/// and applies each command to the fields that the matching getter reads.
/// </summary>
internal unsafe class SimPrinter
{
	private static readonly object sync = new object();
	private static string loadedFile, loadedStamp, outputFolder;
	private static Dictionary<string, SimPrinter> printers = new Dictionary<string, SimPrinter>();
	private static List<SimPrinter> usbList = new List<SimPrinter>(), netList = new List<SimPrinter>();
	private static readonly Dictionary<string, IntPtr> ansi = new Dictionary<string, IntPtr>();

	/// <summary>
	/// The field that each setting command writes: offset of its int in the status block, first
	/// bit, bit count. Commands with more to do are in Command.
	/// </summary>
	private static readonly Dictionary<int, int[]> fields = new Dictionary<int, int[]>
	{
		{ 40, new[] { 28, 2, 3 } },   // media type
		{ 41, new[] { 60, 16, 8 } },  // media width
		{ 42, new[] { 28, 8, 1 } },   // cancel wider jobs
		{ 43, new[] { 28, 11, 1 } },  // label pair
		{ 44, new[] { 28, 15, 1 } },  // auto load
		{ 45, new[] { 44, 21, 4 } },  // bottom overspray
		{ 46, new[] { 28, 17, 1 } },  // unload to front
		{ 47, new[] { 192, 16, 1 } }, // cut/tear wait for signal
		{ 48, new[] { 28, 9, 2 } },   // eject type
		{ 49, new[] { 44, 25, 6 } },  // eject after N pages
		{ 50, new[] { 44, 0, 8 } },   // print speed limit
		{ 51, new[] { 44, 8, 8 } },   // carriage speed limit
		{ 52, new[] { 224, 25, 3 } }, // eject speed
		{ 53, new[] { 224, 28, 3 } }, // peel speed
		{ 54, new[] { 32, 24, 7 } },  // grab delay
		{ 55, new[] { 28, 19, 1 } },  // external decap spit control
		{ 56, new[] { 52, 22, 2 } },  // SPS peel and apply timeout
		{ 57, new[] { 28, 18, 1 } },  // SPS may trigger peel and apply
		{ 58, new[] { 28, 20, 1 } },  // multiprint
		{ 67, new[] { 28, 5, 3 } },   // mechanism SKU
		{ 70, new[] { 36, 0, 4 } },   // PPS code
		{ 71, new[] { 36, 4, 4 } },   // dry time
		{ 72, new[] { 32, 0, 12 } },  // auto-cap timeout
		{ 73, new[] { 36, 16, 4 } },  // pre-job spit cycles
		{ 75, new[] { 48, 0, 7 } },   // waste ink level (reset to 0)
		{ 76, new[] { 56, 0, 16 } },  // label height / page size
		{ 79, new[] { 40, 0, 2 } },   // peel start timeout
		{ 80, new[] { 40, 2, 1 } },   // peel plate
		{ 81, new[] { 40, 4, 3 } },   // decap spit volume
	};

	/// <summary>
	/// Where the ink levels C, M, Y, K sit in the int at offset 4.
	/// </summary>
	private static readonly int[] inkShifts = { 16, 8, 0, 24 };

	private readonly int[] status = new int[65];
	private readonly string id, ip;
	private readonly List<string> errors;
	private Module1.ProductUsage_t usage;
	private OEMValues_t oem;
	internal readonly string Name, Firmware, HeadSerial;
	/// <summary>
	/// The last command received; actions that change no status field show only here.
	/// </summary>
	internal int LastCommand;
	/// <summary>
	/// Host name, IPv4 and IPv6 domain names, Bonjour service and domain name.
	/// </summary>
	private readonly string[] texts = { "", "", "", "", "" };
	private readonly IntPtr bonjour = Marshal.AllocHGlobal(8);
	private IntPtr errorList;

	private SimPrinter(string id, List<string[]> values)
	{
		this.id = id;
		Name = Value(values, "name", id);
		ip = Value(values, "ip", null);
		Firmware = Value(values, "firmware", "");
		HeadSerial = Value(values, "printhead", "");
		errors = values.Where(v => v[0] == "error").Select(v => v[1]).ToList();
		int[] ink = Value(values, "ink", "100,100,100,100").Split(',').Select(int.Parse).ToArray();
		for (int i = 0; i < 4; i++)
		{
			Set(4, inkShifts[i], 7, ink[i]);
		}
		status[64] = (int)Enum.Parse(typeof(MACHINE_STATE_t), Value(values, "state", "MACHINE_READY"));
		Set(28, 5, 3, int.Parse(Value(values, "mech", "0")));
		int[] oemIds = Value(values, "oem", "0,0").Split(',').Select(int.Parse).ToArray();
		oem.OemId = oemIds[0];
		oem.OemSubId = oemIds[1];
		Marshal.WriteInt64(bonjour, 0);
	}

	private static string Value(List<string[]> values, string key, string fallback)
	{
		return values.LastOrDefault(v => v[0] == key)?[1] ?? fallback;
	}

	/// <summary>
	/// Reads the settings file again when its path, time or size has changed. Another file starts
	/// over with fresh printers; the same file changed keeps the state of the printers still in it.
	/// </summary>
	private static void Refresh()
	{
		string file = Environment.GetEnvironmentVariable("BRAVEVIK_PRINTERS") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printers.ini");
		FileInfo info = new FileInfo(file);
		string stamp = info.Exists ? info.LastWriteTimeUtc.Ticks + "/" + info.Length : "";
		if (file != loadedFile)
		{
			printers.Clear();
			usbList.Clear();
			netList.Clear();
			loadedFile = file;
		}
		else if (stamp == loadedStamp)
		{
			return;
		}
		loadedStamp = stamp;
		Dictionary<string, List<string[]>> sections = new Dictionary<string, List<string[]>> { { "", new List<string[]>() } };
		List<string[]> current = sections[""];
		foreach (string text in info.Exists ? File.ReadAllLines(file) : new string[0])
		{
			string line = text.Trim();
			if (line.StartsWith("[") && line.EndsWith("]"))
			{
				current = sections[line.Substring(1, line.Length - 2)] = new List<string[]>();
			}
			else if (line.Contains("=") && !line.StartsWith(";"))
			{
				current.Add(line.Split(new[] { '=' }, 2).Select(part => part.Trim()).ToArray());
			}
		}
		outputFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), Value(sections[""], "output", "prints"));
		Dictionary<string, SimPrinter> next = new Dictionary<string, SimPrinter>();
		foreach (KeyValuePair<string, List<string[]>> section in sections.Where(s => s.Key != ""))
		{
			SimPrinter printer;
			next[section.Key] = printers.TryGetValue(section.Key, out printer) ? printer : new SimPrinter(section.Key, section.Value);
		}
		printers = next;
	}

	internal static int FindUsb()
	{
		lock (sync)
		{
			Refresh();
			usbList = printers.Values.Where(p => p.ip == null).ToList();
			return usbList.Count;
		}
	}

	internal static int FindNet()
	{
		lock (sync)
		{
			Refresh();
			netList = printers.Values.Where(p => p.ip != null).ToList();
			return netList.Count;
		}
	}

	internal static sbyte* FoundNetIP(int number)
	{
		return number >= 0 && number < netList.Count ? Ansi(netList[number].ip) : null;
	}

	/// <summary>
	/// The USB printer with that number in the last enumeration, or null when it is no longer in
	/// the settings; a removed printer leaves a gap rather than shifting the numbers of the others.
	/// </summary>
	internal static SimPrinter Usb(int number)
	{
		lock (sync)
		{
			Refresh();
			return number >= 0 && number < usbList.Count && printers.ContainsValue(usbList[number]) ? usbList[number] : null;
		}
	}

	/// <summary>
	/// The network printer at that address, or null when none answers there.
	/// </summary>
	internal static SimPrinter Net(sbyte* ip)
	{
		string address = ip == null ? null : new string(ip);
		lock (sync)
		{
			Refresh();
			return address == null ? null : printers.Values.FirstOrDefault(p => p.ip == address);
		}
	}

	/// <summary>
	/// The text as an ANSI string in unmanaged memory, allocated once per distinct text so that
	/// polling does not leak.
	/// </summary>
	internal static sbyte* Ansi(string text)
	{
		if (text == null)
		{
			return null;
		}
		lock (ansi)
		{
			IntPtr copy;
			if (!ansi.TryGetValue(text, out copy))
			{
				ansi[text] = copy = Marshal.StringToHGlobalAnsi(text);
			}
			return (sbyte*)copy;
		}
	}

	private int Field(int offset, int shift, int bits)
	{
		return status[offset / 4] >> shift & ((1 << bits) - 1);
	}

	private void Set(int offset, int shift, int bits, int value)
	{
		int mask = ((1 << bits) - 1) << shift;
		status[offset / 4] = (status[offset / 4] & ~mask) | ((value << shift) & mask);
	}

	internal bool ReadStatus(Module1.PrinterStatus_t* target)
	{
		Marshal.Copy(status, 0, (IntPtr)target, status.Length);
		// A teach lasts one status read: the next read finds it done, with the result bit of the
		// sensor that the media type uses (gap bit 19, black mark bit 20).
		if (Field(52, 21, 1) == 1)
		{
			int media = Field(28, 2, 3);
			Set(52, 19, 3, media == (int)MediaType_t.MEDIA_TYPE_GAP ? 1 : media == (int)MediaType_t.MEDIA_TYPE_BLACKMARK ? 2 : 0);
		}
		return true;
	}

	/// <summary>
	/// Applies one generic command; 1 when the printer knows it, else 0.
	/// </summary>
	internal int Command(int command, int value, int value2)
	{
		LastCommand = command;
		int[] field;
		if (fields.TryGetValue(command, out field))
		{
			Set(field[0], field[1], field[2], value);
			return 1;
		}
		int state = status[64];
		switch (command)
		{
		case 36: // cap
		case 39: // uncap
		case 63: // position media
			break;
		case 37: // load roll: cut-sheet media reports A4 loaded, other media a label loaded
			Set(56, 30, 1, 1);
			Set(56, 27, 3, (int)(Field(28, 2, 3) == (int)MediaType_t.MEDIA_TYPE_CUTSHEET ? LabelState_t.A4Loaded : LabelState_t.LabelLoaded));
			break;
		case 38: // unload roll: no roll, label state unknown
			Set(56, 27, 4, 0);
			break;
		case 59: // clear the multiprint queue
			Set(128, 4, 1, 1);
			Set(52, 24, 4, 0);
			break;
		case 60: // cancel print job and continue signal release a job waiting for the signal
		case 77:
			if (state == (int)MACHINE_STATE_t.MACHINE_PRINTING)
			{
				status[64] = (int)MACHINE_STATE_t.MACHINE_READY;
			}
			break;
		case 61: // peel bit, test peel, peel and stamp each take one label from the queue
		case 62:
		case 64:
			Set(52, 24, 4, Math.Max(0, Field(52, 24, 4) - 1));
			break;
		case 65: // teach: in progress (bit 21), both results cleared
			Set(52, 19, 3, 4);
			break;
		case 66: // pause printing toggles the pause
			Set(0, 30, 1, 1 - Field(0, 30, 1));
			break;
		case 68: // margins: left at offset 16, top at 12
			status[4] = value;
			status[3] = value2;
			break;
		case 69: // eject offset in sign (bit 15) and magnitude (bits 4 to 14)
			Set(52, 4, 12, (Math.Abs(value) & 0x7FF) | (value < 0 ? 0x800 : 0));
			break;
		case 74: // cleaning spits ink into the waste container
			Set(48, 0, 7, Math.Min(100, Field(48, 0, 7) + 1));
			break;
		case 78: // cut/tear clears a cutter jam or cutter media out
			if (state == (int)MACHINE_STATE_t.MACHINE_CUTTER_JAM || state == (int)MACHINE_STATE_t.MACHINE_CUTTER_MEDIA_OUT)
			{
				status[64] = (int)MACHINE_STATE_t.MACHINE_READY;
			}
			break;
		default:
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Counts printed pages: 1 % of each ink and 10 thousandths of a cartridge per page and colour,
	/// 1 % of waste ink per page; a multiprint printer queues the labels for peeling.
	/// </summary>
	internal bool PrintPages(int pages)
	{
		usage.PageCount += pages;
		usage.InkUsedC += 10 * pages;
		usage.InkUsedM += 10 * pages;
		usage.InkUsedY += 10 * pages;
		usage.InkUsedK += 10 * pages;
		foreach (int shift in inkShifts)
		{
			Set(4, shift, 7, Math.Max(0, Field(4, shift, 7) - pages));
		}
		Set(48, 0, 7, Math.Min(100, Field(48, 0, 7) + pages));
		if (Field(28, 20, 1) == 1)
		{
			Set(52, 24, 4, Math.Min(15, Field(52, 24, 4) + pages));
			Set(128, 4, 1, 0);
		}
		return true;
	}

	/// <summary>
	/// Writes the job's bytes to the output folder as &lt;section&gt;-&lt;number&gt;.prn and prints
	/// one page per form feed (at least one).
	/// </summary>
	internal bool Print(sbyte* data, int size)
	{
		byte[] bytes = new byte[size];
		Marshal.Copy((IntPtr)data, bytes, 0, size);
		Directory.CreateDirectory(outputFolder);
		int job = Directory.GetFiles(outputFolder, id + "-*.prn").Length + 1;
		File.WriteAllBytes(Path.Combine(outputFolder, id + "-" + job.ToString("D4") + ".prn"), bytes);
		PrintPages(Math.Max(1, bytes.Count(b => b == 12)));
		// With "wait for signal" on, the job waits in the printing state for the continue signal.
		if (Field(192, 16, 1) == 1)
		{
			status[64] = (int)MACHINE_STATE_t.MACHINE_PRINTING;
		}
		return true;
	}

	internal bool GetInk(InkLevel_t* ink)
	{
		ink->C = Field(4, 16, 7);
		ink->M = Field(4, 8, 7);
		ink->Y = Field(4, 0, 7);
		ink->K = Field(4, 24, 7);
		return true;
	}

	internal bool GetPageCount(int* pageCount)
	{
		*pageCount = usage.PageCount;
		return true;
	}

	internal int GetUsage(Module1.ProductUsage_t* pu)
	{
		*pu = usage;
		return 1;
	}

	internal bool GetOem(OEMValues_t* target)
	{
		*target = oem;
		return true;
	}

	/// <summary>
	/// The errors and warnings as an array of ANSI strings ended by a null pointer. The array is
	/// made again on each call and the previous one freed.
	/// </summary>
	internal bool GetErrors(sbyte*** list)
	{
		Marshal.FreeHGlobal(errorList);
		errorList = Marshal.AllocHGlobal((errors.Count + 1) * IntPtr.Size);
		sbyte** items = (sbyte**)errorList;
		for (int i = 0; i < errors.Count; i++)
		{
			items[i] = Ansi(errors[i]);
		}
		items[errors.Count] = null;
		*list = items;
		return true;
	}

	internal bool ConfirmErrors()
	{
		errors.Clear();
		return true;
	}

	internal bool GetNetwork(sbyte** hostName, sbyte** ipv4Domain, sbyte** ipv6Domain)
	{
		*hostName = Ansi(texts[0]);
		*ipv4Domain = Ansi(texts[1]);
		*ipv6Domain = Ansi(texts[2]);
		return true;
	}

	internal bool SetNetwork(sbyte* hostName, sbyte* ipv4Domain, sbyte* ipv6Domain)
	{
		texts[0] = new string(hostName);
		texts[1] = new string(ipv4Domain);
		texts[2] = new string(ipv6Domain);
		return true;
	}

	/// <summary>
	/// The enabled flag and the print service are handed out as pointers into this printer's own
	/// 8 bytes of unmanaged memory.
	/// </summary>
	internal bool GetBonjour(int** enabled, sbyte** serviceName, sbyte** domainName, BonjourPrintService** bps)
	{
		*enabled = (int*)bonjour;
		*bps = (BonjourPrintService*)((int*)bonjour + 1);
		*serviceName = Ansi(texts[3]);
		*domainName = Ansi(texts[4]);
		return true;
	}

	internal bool SetBonjour(int enabled, sbyte* serviceName, sbyte* domainName, BonjourPrintService bps)
	{
		*(int*)bonjour = enabled;
		*((int*)bonjour + 1) = (int)bps;
		texts[3] = new string(serviceName);
		texts[4] = new string(domainName);
		return true;
	}

	internal int PowerCycle()
	{
		status[64] = (int)MACHINE_STATE_t.MACHINE_READY;
		return 1;
	}
}

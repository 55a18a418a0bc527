/*
 * Declares the native entry points Module1 could reach: P/Invoke externs into the C runtime, the
 * C++ standard library and kernel32, grouped by the three library-name constants. It also declares
 * the empty structs that give those externs their typed pointer parameters, and two enums for the
 * static fields. No member here calls another. Each extern is a separate binding whose library the
 * runtime resolves only when that extern is first invoked, so a missing DLL shows up as a
 * DllNotFoundException at that call and not at startup.
 */
using System;
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.CallingConvention;
using NativeStd;

/// <summary>
/// The compiled C++ runtime glue of the original mixed-mode build (std::string, streams, locale,
/// tree helpers, vc_attributes fields), declared only so that it compiles. Nothing in the program
/// calls it; the externs bind to their native library only if called.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Every DllImport names one of these constants, so changing a value moves a whole group of
	/// externs to another library, with no check until a call is made.
	/// </summary>
	private const string Crt = "msvcrt.dll", Cpp = "msvcp140.dll", Kernel = "kernel32.dll";

	/// <summary>
	/// These fields have no initializer, so they hold zero until assigned; nothing shown here reads
	/// or writes them.
	/// </summary>
	internal static int bsj, bst, bsh, bvx, bvn, cem, cfk, cgt, cly;
	internal static int bcb, aux, bcd, deactivateForDesigner, coo;
	internal static int ErrWrnList, ErrorWarningListBodySize, SupportedPrinterCount, SupportedRestDevicesCount;
	/// <summary>locale::id counter: the last id handed out by GetLocaleIdOnce.</summary>
	internal static uint dhy;
	internal static bool clh;
	/// <summary>
	/// Like the int fields, these start at 0.0.
	/// </summary>
	internal static double bse, bsi, bxq, bxv, cec, ceg, cfb, cfe, cgk, cgn, ckk, clg;
	/// <summary>Raw print channel handle; -1 (INVALID_HANDLE_VALUE) while none is open.</summary>
	internal static IntPtr PrintChannelOpendByPath;
	/// <summary>
	/// An enum field defaults to 0, which is none of Yes, No or Maybe, so until assigned each of
	/// these prints as 0 and compares unequal to all three members.
	/// </summary>
	internal static vc_attributes.YesNoMaybe bso, bsw, bss, bvt, bwa, bvw, bya, byg, bye, bzb, bzg, bze, bzp, bzu, bzs,
		caf, cak, cai, cel, cet, cer, cfj, cfr, cfp, cgb, cgg, cge, cgs, cha, cgy, chj, cho, chm, chx, cic, cia,
		cil, cir, cip, clt, cnf, cmk;
	/// <summary>
	/// Unlike YesNoMaybe, the default 0 of these fields is a named member, NoAccess.
	/// </summary>
	internal static vc_attributes.AccessType bsk, bsv, bsf, bsm, bvp, bvz, bvm, bvr, bxw, byf, bxr, bxy, byx, bzf, byw,
		byz, bzl, bzt, bzk, bzn, cab, caj, caa, cad, ceh, ces, ced, cej, cff, cfq, cfc, cfh, cfx, cgf, cfw, cfz,
		cgo, cgz, cgl, cgq, chf, chn, che, chh, cht, cib, chs, chv, cih, ciq, cig, cij, clp, cmz, cko, clr;

	// C runtime.
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern sbyte* _ctime64(long* _Time);
	/// <summary>
	/// Cdecl makes the caller clear the arguments, as exported C runtime functions expect; _time64
	/// also accepts a null pointer, and then the time comes back only as the return value.
	/// </summary>
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern long _time64(long* _Time);
	/// <summary>
	/// fgetc returns an int, so that EOF, a negative value, stays distinct from every byte value 0
	/// to 255.
	/// </summary>
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern int fgetc(_iobuf* _File);
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern int fputc(int _Ch, _iobuf* _File);
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern int ungetc(int _Ch, _iobuf* _File);
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern int fclose(_iobuf* _File);
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern int setvbuf(_iobuf* _File, sbyte* _Buf, int _Mode, uint _Size);
	/// <summary>
	/// _lock_file and _unlock_file must be paired on the same stream; a lock left held blocks other
	/// threads that use that stream.
	/// </summary>
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern void _lock_file(_iobuf* _File);
	[DllImport(Crt, CallingConvention = Cdecl)] private static extern void _unlock_file(_iobuf* _File);
	/// <summary>
	/// EntryPoint binds this extern to the export named in the string, whatever the C# name. Both
	/// strings must be null-terminated UTF-16, and wcsstr returns a pointer into _Str at the first
	/// match, or null when there is none.
	/// </summary>
	[DllImport(Crt, CallingConvention = Cdecl, EntryPoint = "wcsstr")] private static extern char* pyh(char* _Str, char* _SubStr);
	/// <summary>
	/// The @ lets the keyword new serve as a method name; the EntryPoint string, not that name,
	/// picks the export.
	/// </summary>
	[DllImport(Crt, CallingConvention = Cdecl, EntryPoint = "??2@YAPAXI@Z")] private static extern void* @new(uint _Size);
	[DllImport(Crt, CallingConvention = Cdecl, EntryPoint = "??3@YAXPAX@Z")] private static extern void delete(void* _Ptr);
	[DllImport(Crt, CallingConvention = Cdecl, EntryPoint = "??3@YAXPAX0@Z")] private static extern void delete(void* _Ptr, void* _Where);

	// C++ standard library: std::string.
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern gt* fjv(gt* self, gt* _Right);
	/// <summary>
	/// With no EntryPoint, the export looked up is the method's own name; ThisCall passes the first
	/// argument, self, as the native this pointer.
	/// </summary>
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern gt* fjv(gt* self, uint _Count, sbyte _Ch);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern gt* fjv(gt* self, sbyte* _Ptr, uint _Count);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern gt* fjw(gt* self, uint _Count, sbyte _Ch);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern gt* fmt(gt* self, uint _Off, uint _Count);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern uint fgf(gt* self, sbyte* _Ptr, uint _Off, uint _Count);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern int fgh(gt* self, uint _Off, uint _N0, sbyte* _Ptr, uint _Count);

	// C++ standard library: vector, tree, pair.
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void flm(hr* self, uint _Count);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void fln(hr* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern za._Node* iqg(yq* self, gt* _Keyval);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void ima(yq* self);
	/// <summary>
	/// MarshalAs U1 passes the bool as one byte, the size of a C++ bool, instead of the default
	/// four-byte Win32 BOOL.
	/// </summary>
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern zg* iss(yq* self, zg* result, za._Node* _Node, [MarshalAs(UnmanagedType.U1)] bool _Leftish);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern yr* ist(yq* self, yr* result, xy _Where, za._Node* _Node);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern za._Node* itk(zb* self, ym* _Val);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern za._Node* itp(zb* self, yu* _Val);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void irj(zc* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void iqt(yw* self, gt* _Val1, gt* _Val2);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void inx(yw* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void iti(yn* self, gt* _Val1, gt* _Val2);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void itn(yn* self, gt* _Val1, a.zh* _Val2);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void iln(yn* self);

	// C++ standard library: streams, locale, locks.
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void ffb(ios_base* self, int _State, [MarshalAs(UnmanagedType.U1)] bool _Reraise);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void kbp(ios_base* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern sbyte iqy(hi* self, sbyte _Byte);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void iqe(hj* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void imx(yo* self, sbyte* _Filename, int _Mode, int _Prot);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void inn(yp* self, sbyte* _Filename, int _Mode, int _Prot);
	/// <summary>
	/// The return value is read as one byte, for the same reason as the U1 parameters.
	/// </summary>
	[DllImport(Cpp, CallingConvention = ThisCall)] [return: MarshalAs(UnmanagedType.U1)] private static extern bool ipk(yv* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void fbv(locale.facet* self);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void kpy(locale.facet* self);
	/// <summary>
	/// These use Cdecl, unlike the ThisCall members around them, because they take no self pointer.
	/// </summary>
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern void* kqb();
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern void* kqo();
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern void pvl(int _Kind);
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern void pvm(int _Kind);
	[DllImport(Cpp, CallingConvention = ThisCall)] private static extern void jim(_Mutex* self);
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern int mdw(uint _Size);
	[DllImport(Cpp, CallingConvention = Cdecl)] private static extern void jsm(int _Ptr);

	// kernel32: the raw print channel.
	[DllImport(Kernel)] private static extern IntPtr CreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode, int lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, int hTemplateFile);
	/// <summary>
	/// CreateFileW above takes a raw null-terminated UTF-16 path and returns -1 on failure.
	/// CloseHandle returns nonzero on success and 0 on failure. Both use the default Winapi calling
	/// convention.
	/// </summary>
	[DllImport(Kernel)] private static extern int CloseHandle(IntPtr hObject);
}

namespace NativeStd
{
	/// <summary>
	/// These empty structs serve only as pointer targets that give the externs distinct typed
	/// signatures; no field is read, and each has a sizeof of 1, so pointer arithmetic on them
	/// steps one byte.
	/// </summary>
	public struct _Container_base0 { }
	public struct _Mutex { }
	public struct ios_base { }
	public struct locale
	{
		public struct facet { }
		public struct id { }
	}
	public struct yv
	{
		public enum _Initfl { _Newfl, _Openfl, _Closefl }
	}
	public struct za
	{
		public struct _Node { }
	}
	public struct eb { } public struct ec { } public struct gt { } public struct hh { } public struct hi { }
	public struct hj { } public struct hq { } public struct hr { } public struct hw { } public struct hy { }
	public struct ib { } public struct xy { } public struct yb { } public struct yk { } public struct ym { }
	public struct yn { } public struct yo { } public struct yp { } public struct yq { } public struct yr { }
	public struct yt { } public struct yu { } public struct yw { } public struct zb { } public struct zc { }
	public struct zd { } public struct ze { } public struct zf { } public struct zg { }
}

namespace msclr.interop.details
{
	public struct vm { }
}

namespace a
{
	public struct zh { }
}

public struct _iobuf { }
public struct kd_Storage { }
public struct NativeValueCopier { }

namespace vc_attributes
{
	/// <summary>The C++ attribute enum that the glue's fields hold.</summary>
	public enum YesNoMaybe
	{
		/// <summary>
		/// Any int can be cast to this enum, so a value outside these three is accepted without
		/// error and then matches no member.
		/// </summary>
		Yes = 0x0FFF0001,
		No = 0x0FFF0010,
		Maybe = 0x0FFF0100
	}

	/// <summary>
	/// ReadWrite is numerically Read | Write: 1 | 2 = 3.
	/// </summary>
	public enum AccessType
	{
		NoAccess = 0,
		Read = 1,
		Write = 2,
		ReadWrite = 3
	}
}

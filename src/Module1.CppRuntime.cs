/*
 * Static helpers that work on native runtime objects through raw pointers and fixed byte offsets,
 * plus setters that put constants into static fields and a startup routine that builds global
 * delegates and resource managers. Most helpers treat an object as a run of 32-bit slots: a slot
 * is read as int and cast to a pointer, so every offset assumes 4-byte pointers. String objects of
 * type gt share one layout across the helpers: characters at offset 0 or behind a pointer there,
 * length at 16, capacity at 20. The file-stream helpers share a FILE pointer kept at offset 84 and
 * the buffer slots that InitYvFile and SetStreambufPointers fill.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the first slot as a pointer and leaves it in place; TakeVmValue below also zeroes the
    /// slot.
    /// </summary>
    internal static unsafe sbyte* LoadVmValue(msclr.interop.details.vm* self)
    {
        return (sbyte*)*(int*)self;
    }
    /// <summary>
    /// Returns the stored pointer and sets the slot to 0, so a later read through this object sees
    /// 0 rather than the old pointer.
    /// </summary>
    internal static unsafe sbyte* TakeVmValue(msclr.interop.details.vm* self)
    {
        int value = *(int*)self;
        *(int*)self = 0;
        return (sbyte*)value;
    }
    /// <summary>
    /// Picks a callee by comparing _Newsize with the current length at offset 16. When shrinking or
    /// keeping the size, fmt gets the new size and uint.MaxValue. When growing, fjw gets only the
    /// difference and the fill character. Example: length 5 and _Newsize 8 pass 3 and _Ch to fjw;
    /// _Newsize 3 passes 3 to fmt.
    /// </summary>
    internal static unsafe void ResizeStringFill(NativeStd.gt* self, uint _Newsize, sbyte _Ch)
    {
        uint size = (uint)*(int*)((nint)self + 16);
        if (_Newsize <= size)
        {
            fmt(self, _Newsize, uint.MaxValue);
        }
        else
        {
            fjw(self, _Newsize - size, _Ch);
        }
    }
    /// <summary>
    /// ClearBcb, ClearAux and ClearBcd zero three static fields. ResetBcb, ResetAux and ResetBcd,
    /// and ClearBcbState, ClearAuxState and ClearBcdState further down, assign the same value to
    /// the same fields, so any of the three groups gives the same result.
    /// </summary>
    internal static unsafe void ClearBcb()
    {
        bcb = 0;
    }
    internal static unsafe void ClearAux()
    {
        aux = 0;
    }
    internal static unsafe void ClearBcd()
    {
        bcd = 0;
    }
    /// <summary>
    /// Each setter from here to SetCfkThirtyTwo puts one fixed constant into one static field. Each
    /// Yes/No/Maybe trio gives its three fields different values, and the four access setters cover
    /// NoAccess, Read, Write and ReadWrite.
    /// </summary>
    internal static void SetCfjYesNoMaybe()
    {
        cfj = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetCfrYesNoMaybe()
    {
        cfr = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCfpYesNoMaybe()
    {
        cfp = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetCffAccessNone()
    {
        cff = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCfqAccessRead()
    {
        cfq = vc_attributes.AccessType.Read;
    }
    internal static void SetCfcAccessWrite()
    {
        cfc = vc_attributes.AccessType.Write;
    }
    internal static void SetCfhAccessAll()
    {
        cfh = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetCfbPositiveInfinity()
    {
        cfb = double.PositiveInfinity;
    }
    /// <summary>
    /// Copies whatever cfb holds at call time, so cfe becomes positive infinity only if
    /// SetCfbPositiveInfinity ran first.
    /// </summary>
    internal static void CopyCfbToCfe()
    {
        cfe = cfb;
    }
    internal static void SetCfkThirtyTwo()
    {
        cfk = 32;
    }
    /// <summary>
    /// Sets the flag to 1. initGlobals sets it back to 0, so its value depends on which of the two
    /// ran last.
    /// </summary>
    internal static void SetDeactivateForDesigner()
    {
        deactivateForDesigner = 1;
    }
    /// <summary>
    /// Binds three static Form1 methods to the global delegate slots and creates resource managers
    /// for the icon set and for five language sets. Each base name is the entry assembly's simple
    /// name plus a suffix, so the entry assembly must be the one that embeds those resources.
    /// GetEntryAssembly returns null when there is no managed entry assembly, and the GetName call
    /// would then throw.
    /// </summary>
    internal static void initGlobals()
    {
        Globals.mySaveMediaWidthHandler = new SaveMediaWidth(BraveVik.Form1.OnSaveMediaWidth);
        Globals.mySaveSpeedSettingsHandler = new SaveSpeedSettings(BraveVik.Form1.saveSpeedSettings);
        Globals.myTeachSensorHandler = new TeachSensorDelegate(BraveVik.Form1.TeachSensor);
        Assembly callingAssembly = Assembly.GetEntryAssembly();
        Globals.iconRes = new ResourceManager(callingAssembly.GetName().Name + ".ICON", callingAssembly);
        // Clears the designer flag during initialization, overriding any earlier
        // SetDeactivateForDesigner call.
        deactivateForDesigner = 0;
        // The SetValue calls fix each language's index: 0 EN, 1 DE, 2 FR, 3 ES, 4 IT. A
        // ResourceManager does not read resources when it is built, so a missing set shows up only
        // at the first lookup.
        Globals.LangRes = new ResourceManager[5];
        Globals.LangRes.SetValue(new ResourceManager(callingAssembly.GetName().Name + ".EN", callingAssembly), 0);
        Globals.LangRes.SetValue(new ResourceManager(callingAssembly.GetName().Name + ".DE", callingAssembly), 1);
        Globals.LangRes.SetValue(new ResourceManager(callingAssembly.GetName().Name + ".FR", callingAssembly), 2);
        Globals.LangRes.SetValue(new ResourceManager(callingAssembly.GetName().Name + ".ES", callingAssembly), 3);
        Globals.LangRes.SetValue(new ResourceManager(callingAssembly.GetName().Name + ".IT", callingAssembly), 4);
    }

    /// <summary>
    /// Same three assignments as ClearBcb, ClearAux and ClearBcd.
    /// </summary>
    internal static unsafe void ResetBcb()
    {
        bcb = 0;
    }
    internal static unsafe void ResetAux()
    {
        aux = 0;
    }
    internal static unsafe void ResetBcd()
    {
        bcd = 0;
    }
    /// <summary>
    /// A further run of constant setters, on a separate set of fields, with the same Yes/No/Maybe
    /// and access-type pattern as the cf* group.
    /// </summary>
    internal static void SetCgbYesNoMaybe()
    {
        cgb = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetCggYesNoMaybe()
    {
        cgg = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCgeYesNoMaybe()
    {
        cge = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetCfxAccessNone()
    {
        cfx = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCgfAccessRead()
    {
        cgf = vc_attributes.AccessType.Read;
    }
    internal static void SetCfwAccessWrite()
    {
        cfw = vc_attributes.AccessType.Write;
    }
    internal static void SetCfzAccessAll()
    {
        cfz = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetCgsYesNoMaybe()
    {
        cgs = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetChaYesNoMaybe()
    {
        cha = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCgyYesNoMaybe()
    {
        cgy = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetCgoAccessNone()
    {
        cgo = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCgzAccessRead()
    {
        cgz = vc_attributes.AccessType.Read;
    }
    internal static void SetCglAccessWrite()
    {
        cgl = vc_attributes.AccessType.Write;
    }
    internal static void SetCgqAccessAll()
    {
        cgq = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetCgkPositiveInfinity()
    {
        cgk = double.PositiveInfinity;
    }
    /// <summary>
    /// Depends on order: cgn gets positive infinity only if SetCgkPositiveInfinity has already run.
    /// </summary>
    internal static void CopyCgkToCgn()
    {
        cgn = cgk;
    }
    internal static void SetCgtThirtyTwo()
    {
        cgt = 32;
    }
    /// <summary>
    /// A third copy of the bcb, aux and bcd zeroing.
    /// </summary>
    internal static unsafe void ClearBcbState()
    {
        bcb = 0;
    }
    internal static unsafe void ClearAuxState()
    {
        aux = 0;
    }
    internal static unsafe void ClearBcdState()
    {
        bcd = 0;
    }
    internal static void SetChjYesNoMaybe()
    {
        chj = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetChoYesNoMaybe()
    {
        cho = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetChmYesNoMaybe()
    {
        chm = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetChfAccessNone()
    {
        chf = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetChnAccessRead()
    {
        chn = vc_attributes.AccessType.Read;
    }
    internal static void SetCheAccessWrite()
    {
        che = vc_attributes.AccessType.Write;
    }
    internal static void SetChhAccessAll()
    {
        chh = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetChxYesNoMaybe()
    {
        chx = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetCicYesNoMaybe()
    {
        cic = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCiaYesNoMaybe()
    {
        cia = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetChtAccessNone()
    {
        cht = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCibAccessRead()
    {
        cib = vc_attributes.AccessType.Read;
    }
    internal static void SetChsAccessWrite()
    {
        chs = vc_attributes.AccessType.Write;
    }
    internal static void SetChvAccessAll()
    {
        chv = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetCilYesNoMaybe()
    {
        cil = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetCirYesNoMaybe()
    {
        cir = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCipYesNoMaybe()
    {
        cip = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetCihAccessNone()
    {
        cih = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCiqAccessRead()
    {
        ciq = vc_attributes.AccessType.Read;
    }
    internal static void SetCigAccessWrite()
    {
        cig = vc_attributes.AccessType.Write;
    }
    internal static void SetCijAccessAll()
    {
        cij = vc_attributes.AccessType.ReadWrite;
    }
    internal static void SetCltYesNoMaybe()
    {
        clt = vc_attributes.YesNoMaybe.Yes;
    }
    internal static void SetCnfYesNoMaybe()
    {
        cnf = vc_attributes.YesNoMaybe.No;
    }
    internal static void SetCmkYesNoMaybe()
    {
        cmk = vc_attributes.YesNoMaybe.Maybe;
    }
    internal static void SetClpAccessNone()
    {
        clp = vc_attributes.AccessType.NoAccess;
    }
    internal static void SetCmzAccessRead()
    {
        cmz = vc_attributes.AccessType.Read;
    }
    internal static void SetCkoAccessWrite()
    {
        cko = vc_attributes.AccessType.Write;
    }
    internal static void SetClrAccessAll()
    {
        clr = vc_attributes.AccessType.ReadWrite;
    }
    /// <summary>
    /// Calls jim on the mutex and returns the same pointer, so the caller can use the result in
    /// place of self.
    /// </summary>
    internal static unsafe NativeStd._Mutex* LockMutex(NativeStd._Mutex* self)
    {
        jim(self);
        return self;
    }
    internal static void SetCkkPositiveInfinity()
    {
        ckk = double.PositiveInfinity;
    }
    /// <summary>
    /// Depends on order: clg gets positive infinity only if SetCkkPositiveInfinity ran before it.
    /// </summary>
    internal static void CopyCkkToClg()
    {
        clg = ckk;
    }
    /// <summary>
    /// Compares only the single byte at each address, not a run of bytes. The result is marshalled
    /// as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BytesEqual(sbyte* _Left, sbyte* _Right)
    {
        return *_Left == *_Right;
    }
    /// <summary>
    /// Maps -1 to 0 and returns every other value unchanged: -1 gives 0, 7 gives 7, -2 gives -2.
    /// </summary>
    internal static unsafe int GetMetaValue(int* _Meta)
    {
        int value = *_Meta;
        return value == -1 ? 0 : value;
    }
    /// <summary>
    /// Has no effect; both arguments are ignored.
    /// </summary>
    internal static unsafe void ResetContainerBase(NativeStd._Container_base0* self, NativeStd._Container_base0* other)
    {
    }
    /// <summary>
    /// Stores _Val in the id's only slot. GetLocaleIdOnce reads a stored 0 as not yet assigned.
    /// </summary>
    internal static unsafe NativeStd.locale.id* SetLocaleId(NativeStd.locale.id* self, uint _Val)
    {
        *(int*)self = (int)_Val;
        return self;
    }
    /// <summary>
    /// Gives an id a number from the shared counter dhy the first time it is asked for, using a
    /// double check. An unlocked test for 0 skips all work once the id is set. Otherwise pvl(0) and
    /// pvm(0) bracket a second test and the increment. Example: with dhy at 4 and the id at 0, dhy
    /// and the id both become 5. A later call sees 5 and returns without touching dhy.
    /// </summary>
    internal static unsafe uint GetLocaleIdOnce(NativeStd.locale.id* self)
    {
        if (*(int*)self == 0)
        {
            int lockId = 0;
            bool locked = false;
            // pvl is called inside an empty try's finally block within a constrained region, so a
            // thread abort cannot land between pvl returning and locked being set. The outer
            // finally then calls pvm only if pvl completed.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                try
                {
                }
                finally
                {
                    pvl(lockId);
                    locked = true;
                }
                // Tested again after pvl because another caller may have assigned the id between
                // the first test and this point.
                if (*(int*)self == 0)
                {
                    // dhy is incremented before it is stored, so a stored id is never the
                    // counter's starting value. If dhy starts at 0, 0 stays free to mean
                    // unassigned.
                    dhy = dhy + 1;
                    *(int*)self = (int)dhy;
                }
            }
            finally
            {
                if (locked)
                {
                    pvm(lockId);
                }
            }
        }
        return (uint)*(int*)self;
    }
    internal static unsafe void ReleaseFacet(NativeStd.locale.facet* self)
    {
        kpy(self);
    }
    /// <summary>
    /// Puts kqo's result in the locale's first slot and passes kqb's result to fbv. InitIosBase
    /// allocates these locales as 4 bytes, so that slot is the whole object.
    /// </summary>
    internal static unsafe NativeStd.locale* InitLocale(NativeStd.locale* self)
    {
        *(int*)self = (int)kqo();
        fbv((NativeStd.locale.facet*)kqb());
        return self;
    }
    /// <summary>
    /// Follows the locale's slot to an object and looks 24 bytes into it. A nonzero word there is
    /// returned as the name pointer. Otherwise the address 4 bytes further on is returned, which
    /// InitHeader leaves holding a zero byte, that is an empty inline name.
    /// </summary>
    internal static unsafe sbyte* GetLocaleNameBuffer(NativeStd.locale* self)
    {
        NativeStd.hh* header = (NativeStd.hh*)(*(int*)self + 24);
        uint name = (uint)*(int*)header;
        nint result;
        if (name != 0u)
        {
            result = (int)name;
        }
        else
        {
            result = (nint)header + 4;
        }
        return (sbyte*)result;
    }
    /// <summary>
    /// Forwards the state to ffb with false as the third argument.
    /// </summary>
    internal static unsafe void SetIosState(NativeStd.ios_base* self, int _State)
    {
        ffb(self, _State, false);
    }
    internal static unsafe void InitIosBase(NativeStd.ios_base* self)
    {
        *(int*)((nint)self + 48) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 513;
        *(long*)((nint)self + 24) = 6L;
        *(long*)((nint)self + 32) = 0L;
        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 44) = 0;
        ffb(self, 0, false);
        NativeStd.locale* locale = (NativeStd.locale*)@new(4u);
        if (locale != null)
        {
            InitLocale(locale);
        }
        *(int*)((nint)self + 48) = (int)locale;
    }
    internal static void SetClyThirtyTwo()
    {
        cly = 32;
    }
    /// <summary>
    /// fgetc returns -1 at end of file or on error. Then *_Byte is left untouched and false is
    /// returned. Otherwise the 0 to 255 value is narrowed to sbyte, so byte 200 arrives as -56.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadByteFromFile(sbyte* _Byte, _iobuf* _File)
    {
        int value = fgetc(_File);
        if (value == -1)
        {
            return false;
        }
        *_Byte = (sbyte)value;
        return true;
    }
    /// <summary>
    /// fputc returns -1 on failure. It writes its argument as unsigned char, so an sbyte of -56
    /// goes out as byte 200.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteByteToFile(sbyte _Byte, _iobuf* _File)
    {
        return fputc(_Byte, _File) != -1;
    }
    /// <summary>
    /// The byte is cast to byte before it is widened, so negative values reach ungetc as 128 to
    /// 255. In particular sbyte -1 becomes 255 and is not taken for -1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UngetByteFromFile(sbyte* _Byte, _iobuf* _File)
    {
        return ungetc((byte)*_Byte, _File) != -1;
    }
    /// <summary>
    /// Reinterprets the pointer as yq and hands it to ima.
    /// </summary>
    internal static unsafe void ReleaseYkState(NativeStd.yk* self)
    {
        ima((NativeStd.yq*)self);
    }
    internal static void ClearClh()
    {
        clh = false;
    }
    /// <summary>
    /// ReturnStorage returns its argument and ReleaseStorage does nothing; neither touches the
    /// storage.
    /// </summary>
    internal static unsafe kd_Storage* ReturnStorage(kd_Storage* self)
    {
        return self;
    }
    internal static unsafe void ReleaseStorage(kd_Storage* self)
    {
    }
    internal static unsafe void ReleaseYm(NativeStd.ym* self)
    {
        iln((NativeStd.yn*)self);
    }
    /// <summary>
    /// Works out _Right's character pointer by the capacity rule below and passes it to fgf with
    /// _Off and _Right's full length from offset 16. self is passed through unread.
    /// </summary>
    internal static unsafe uint AssignStringRange(NativeStd.gt* self, NativeStd.gt* _Right, uint _Off)
    {
        sbyte* data;
        uint size = (uint)*(int*)((nint)_Right + 16);
        // A capacity (offset 20) of 16 or more means the characters are in a separate buffer whose
        // address is the first slot; below 16 they sit inline from offset 0. Example: capacity 15
        // gives the object's own address, capacity 31 gives the stored pointer. The same rule is
        // repeated in the open, data and compare helpers below.
        if (16u <= (uint)*(int*)((nint)_Right + 20))
        {
            data = (sbyte*)*(int*)_Right;
        }
        else
        {
            data = (sbyte*)_Right;
        }
        return fgf(self, data, _Off, size);
    }
    /// <summary>
    /// Leaves a null pointer at offset 0 and a zero byte at offset 4, which GetLocaleNameBuffer
    /// reads as an empty inline name.
    /// </summary>
    internal static unsafe NativeStd.hh* InitHeader(NativeStd.hh* self)
    {
        *(int*)self = 0;
        *(sbyte*)((nint)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Copies the slot at offset 4, the same node pointer GetYqNodes returns, into result.
    /// </summary>
    internal static unsafe NativeStd.yr* ReadYqOffset(NativeStd.yq* self, NativeStd.yr* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }
    /// <summary>
    /// Tests the count at offset 8, the slot GetYqSize returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsYqEmpty(NativeStd.yq* self)
    {
        return *(int*)((nint)self + 8) == 0;
    }
    /// <summary>
    /// Zeroes all three slots of self before anything else. Then, if self differs from _Right, it
    /// calls fln on the now-empty self, takes _Right's three slots, and zeroes them in _Right.
    /// Passing the same object for both leaves it with three zero slots.
    /// </summary>
    internal static unsafe NativeStd.hr* MoveAssignHr(NativeStd.hr* self, NativeStd.hr* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        if (self != _Right)
        {
            fln(self);
            *(int*)self = *(int*)_Right;
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
            *(int*)_Right = 0;
            *(int*)((nint)_Right + 4) = 0;
            *(int*)((nint)_Right + 8) = 0;
        }
        return self;
    }
    /// <summary>
    /// Clears the stored node pointer to 0.
    /// </summary>
    internal static unsafe NativeStd.yr* ResetYr(NativeStd.yr* self)
    {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// The yr holds a node pointer. A node's value starts 12 bytes in, the offset also used by
    /// GetNodeValue, GetNodeYu, GetYrValue and GetXyYu.
    /// </summary>
    internal static unsafe NativeStd.yu* GetYuFromYr(NativeStd.yr* self)
    {
        return (NativeStd.yu*)(*(int*)self + 12);
    }
    /// <summary>
    /// Compares only the stored node pointers; XyEqual below is its exact complement.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XyNotEqual(NativeStd.xy* self, NativeStd.xy* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    /// <summary>
    /// Passes _Str's characters, chosen by the capacity rule, to imx with the mode and protection
    /// values unchanged.
    /// </summary>
    internal static unsafe void OpenYoFromString(NativeStd.yo* self, NativeStd.gt* _Str, int _Mode, int _Prot)
    {
        sbyte* data;
        if (16u <= (uint)*(int*)((nint)_Str + 20))
        {
            data = (sbyte*)*(int*)_Str;
        }
        else
        {
            data = (sbyte*)_Str;
        }
        imx(self, data, _Mode, _Prot);
    }
    /// <summary>
    /// The FILE pointer lives at offset 84. With none attached, lock and unlock do nothing, so they
    /// have effect only after InitYvFile has stored a file.
    /// </summary>
    internal static unsafe void LockFileHandle(NativeStd.yv* self)
    {
        _iobuf* file = (_iobuf*)*(int*)((nint)self + 84);
        if (file != null)
        {
            _lock_file(file);
        }
    }
    internal static unsafe void UnlockFileHandle(NativeStd.yv* self)
    {
        _iobuf* file = (_iobuf*)*(int*)((nint)self + 84);
        if (file != null)
        {
            _unlock_file(file);
        }
    }
    /// <summary>
    /// A null buffer with a zero count selects mode 4; any other pair selects 0. The mode goes
    /// straight to setvbuf, with _Count narrowed to uint. On success the stream is re-attached to
    /// the same file through InitYvFile with _Openfl and self is returned. With no file, or if
    /// setvbuf fails, null is returned and nothing is re-initialised.
    /// </summary>
    internal static unsafe NativeStd.hj* SetFileBuffer(NativeStd.yv* self, sbyte* _Buffer, long _Count)
    {
        _iobuf* file = (_iobuf*)*(int*)((nint)self + 84);
        if (file != null)
        {
            int mode = (_Buffer == null && _Count == 0L) ? 4 : 0;
            if (setvbuf(file, _Buffer, mode, (uint)_Count) == 0)
            {
                InitYvFile(self, (_iobuf*)*(int*)((nint)self + 84), NativeStd.yv._Initfl._Openfl);
                return (NativeStd.hj*)self;
            }
        }
        return null;
    }
    /// <summary>
    /// Nonzero at offset 108 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckYpFlag(NativeStd.yp* self)
    {
        return *(int*)((nint)self + 108) != 0;
    }
    /// <summary>
    /// Same shape as OpenYoFromString, but the call goes to inn.
    /// </summary>
    internal static unsafe void OpenYpFromString(NativeStd.yp* self, NativeStd.gt* _Str, int _Mode, int _Prot)
    {
        sbyte* data;
        if (16u <= (uint)*(int*)((nint)_Str + 20))
        {
            data = (sbyte*)*(int*)_Str;
        }
        else
        {
            data = (sbyte*)_Str;
        }
        inn(self, data, _Mode, _Prot);
    }
    /// <summary>
    /// Passes the value to inx, the same call FreeYqTree makes on each node value before freeing
    /// the node.
    /// </summary>
    internal static unsafe void ReleaseYu(NativeStd.yu* self)
    {
        inx((NativeStd.yw*)self);
    }
    /// <summary>
    /// Puts the object in the empty inline state first (capacity 15, length 0, zero byte at offset
    /// 0), so fjv starts from an empty string. fjv then receives the count and fill character.
    /// </summary>
    internal static unsafe NativeStd.gt* InitStringFill(NativeStd.gt* self, uint _Count, sbyte _Ch)
    {
        *(int*)((nint)self + 20) = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        fjv(self, _Count, _Ch);
        return self;
    }
    /// <summary>
    /// Writes the character pointer, chosen by the capacity rule, into result and returns result.
    /// </summary>
    internal static unsafe NativeStd.hy* GetStringData(NativeStd.gt* self, NativeStd.hy* result)
    {
        sbyte* data;
        if (16u <= (uint)*(int*)((nint)self + 20))
        {
            data = (sbyte*)*(int*)self;
        }
        else
        {
            data = (sbyte*)self;
        }
        *(int*)result = (int)data;
        return result;
    }
    internal static unsafe uint GetYqSize(NativeStd.yq* self)
    {
        return (uint)*(int*)((nint)self + 8);
    }
    /// <summary>
    /// Stores iqg's returned node pointer in result.
    /// </summary>
    internal static unsafe NativeStd.yr* FindYqKey(NativeStd.yq* self, NativeStd.yr* result, NativeStd.gt* _Keyval)
    {
        *(int*)result = (int)iqg(self, _Keyval);
        return result;
    }
    /// <summary>
    /// The slot at offset 4 holds the head node. GetYqHeadLink and GetYqRootLink return addresses 4
    /// and 8 bytes into that head.
    /// </summary>
    internal static unsafe NativeStd.za._Node** GetYqNodes(NativeStd.yq* self)
    {
        return (NativeStd.za._Node**)*(int*)((nint)self + 4);
    }
    /// <summary>
    /// Frees the memory behind the pointer at offset 4 with delete and does not call inx on any
    /// value first.
    /// </summary>
    internal static unsafe void DeleteZbNode(NativeStd.zb* self)
    {
        delete((void*)*(int*)((nint)self + 4));
    }
    internal static unsafe NativeStd.gt* GetNodeValue(NativeStd.za._Node* _Pnode)
    {
        return (NativeStd.gt*)((nint)_Pnode + 12);
    }
    internal static unsafe NativeValueCopier* IdentityYx(NativeValueCopier* self)
    {
        return self;
    }
    /// <summary>
    /// Compares all of _Left, from position 0 over its length at offset 16, with all of _Right
    /// through fgh and reports whether fgh's result is negative. For example -1 gives true, and 0
    /// or a positive value gives false. self is unused.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessStringCompare(NativeStd.yb* self, NativeStd.gt* _Left, NativeStd.gt* _Right)
    {
        sbyte* data;
        uint _Right_size = (uint)*(int*)((nint)_Right + 16);
        if (16u <= (uint)*(int*)((nint)_Right + 20))
        {
            data = (sbyte*)*(int*)_Right;
        }
        else
        {
            data = (sbyte*)_Right;
        }
        return fgh(_Left, 0u, (uint)*(int*)((nint)_Left + 16), data, _Right_size) < 0;
    }
    /// <summary>
    /// Like MoveAssignHr without the initial zeroing: self's current contents go to fln before
    /// being replaced, and the same object passed twice is left unchanged.
    /// </summary>
    internal static unsafe void MoveHr(NativeStd.hr* self, NativeStd.hr* _Right)
    {
        if (self != _Right)
        {
            fln(self);
            *(int*)self = *(int*)_Right;
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
            *(int*)_Right = 0;
            *(int*)((nint)_Right + 4) = 0;
            *(int*)((nint)_Right + 8) = 0;
        }
    }
    /// <summary>
    /// Stores only the node pointer; _Plist is ignored.
    /// </summary>
    internal static unsafe NativeStd.yr* InitYrNode(NativeStd.yr* self, NativeStd.za._Node* _Pnode, NativeStd.zb* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.yu* GetYrValue(NativeStd.yr* self)
    {
        return (NativeStd.yu*)(*(int*)self + 12);
    }
    /// <summary>
    /// Forwards to irj, treating the yr as a zc; ReleaseXy does the same.
    /// </summary>
    internal static unsafe NativeStd.yr* ReleaseYrTree(NativeStd.yr* self)
    {
        irj((NativeStd.zc*)self);
        return self;
    }
    internal static unsafe NativeStd.xy* ResetXy(NativeStd.xy* self)
    {
        *(int*)self = 0;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XyEqual(NativeStd.xy* self, NativeStd.xy* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    internal static unsafe NativeStd.za._Node* GetZcNode(NativeStd.zc* self)
    {
        return (NativeStd.za._Node*)*(int*)self;
    }
    /// <summary>
    /// A nonzero FILE slot counts as open.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsYvOpen(NativeStd.yv* self)
    {
        return *(int*)((nint)self + 84) != 0;
    }
    /// <summary>
    /// Returns self only if a file was attached and both ipk and fclose succeed; otherwise it
    /// returns null. On every path the flag bytes at 80 and 73 are cleared, iqe is called, the FILE
    /// slot and slot 68 are zeroed, and slot 76 is set from coo. The object therefore always ends
    /// detached, whatever the result.
    /// </summary>
    internal static unsafe NativeStd.yv* CloseYvFile(NativeStd.yv* self)
    {
        NativeStd.yv* result = self;
        if (*(int*)((nint)self + 84) == 0)
        {
            result = null;
        }
        else
        {
            if (!ipk(self))
            {
                result = null;
            }
            // fclose runs even when ipk returned false, so the handle is closed either way.
            if (fclose((_iobuf*)*(int*)((nint)self + 84)) != 0)
            {
                result = null;
            }
        }
        *(sbyte*)((nint)self + 80) = 0;
        *(sbyte*)((nint)self + 73) = 0;
        iqe((NativeStd.hj*)self);
        *(int*)((nint)self + 84) = 0;
        *(int*)((nint)self + 76) = (int)coo;
        *(int*)((nint)self + 68) = 0;
        return result;
    }
    /// <summary>
    /// The byte at 80 becomes 1 only for _Openfl. iqe is called, then, when a file is given, the
    /// buffer slots are pointed at fields inside the FILE structure itself. Using
    /// SetStreambufPointers' parameter order, the first-pointer slots (16, 20) get _File+8, the
    /// next-pointer slots (32, 36) get _File, and the count slots (48, 52) get _File+4. The FILE
    /// pointer and slot 76 (from coo) are stored even when _File is null.
    /// </summary>
    internal static unsafe void InitYvFile(NativeStd.yv* self, _iobuf* _File, NativeStd.yv._Initfl _Which)
    {
        int isOpen = _Which == NativeStd.yv._Initfl._Openfl ? 1 : 0;
        *(sbyte*)((nint)self + 80) = (sbyte)isOpen;
        *(sbyte*)((nint)self + 73) = 0;
        iqe((NativeStd.hj*)self);
        if (_File != null)
        {
            sbyte** buffer = (sbyte**)((nint)_File + 8);
            *(int*)((nint)self + 16) = (int)buffer;
            *(int*)((nint)self + 20) = (int)buffer;
            *(int*)((nint)self + 32) = (int)_File;
            *(int*)((nint)self + 36) = (int)_File;
            _iobuf* count = (_iobuf*)((nint)_File + 4);
            *(int*)((nint)self + 48) = (int)count;
            *(int*)((nint)self + 52) = (int)count;
        }
        *(int*)((nint)self + 84) = (int)_File;
        *(int*)((nint)self + 76) = (int)coo;
        *(int*)((nint)self + 68) = 0;
    }
    /// <summary>
    /// Passes both strings to iqt, treating the yu as a yw.
    /// </summary>
    internal static unsafe NativeStd.yu* AssignYuRange(NativeStd.yu* self, NativeStd.gt* _Val1, NativeStd.gt* _Val2)
    {
        iqt((NativeStd.yw*)self, _Val1, _Val2);
        return self;
    }
    internal static unsafe sbyte* GetHyData(NativeStd.hy* self)
    {
        return (sbyte*)*(int*)self;
    }
    /// <summary>
    /// Zeroes the 64-bit value at offset 0, stores the file position at 8 and the state at 16.
    /// </summary>
    internal static unsafe NativeStd.hq* InitHqPosition(NativeStd.hq* self, int _State, long _Fileposition)
    {
        *(long*)self = 0L;
        *(long*)((nint)self + 8) = _Fileposition;
        *(int*)((nint)self + 16) = _State;
        return self;
    }
    internal static unsafe int GetHqState(NativeStd.hq* self)
    {
        return *(int*)((nint)self + 16);
    }
    internal static unsafe long GetHqOffset(NativeStd.hq* self)
    {
        return *(long*)((nint)self + 8);
    }
    /// <summary>
    /// Adds the 64-bit value at offset 0 to the value at offset 8 taken as int. InitHqPosition sets
    /// the first to 0, so a new position returns its file position; 100 gives 100.
    /// </summary>
    internal static unsafe long GetHqPosition(NativeStd.hq* self)
    {
        return (int)*(long*)((nint)self + 8) + *(long*)self;
    }
    /// <summary>
    /// These three functions do no conversion: each sets its mid pointers to the range starts and
    /// returns 3 whatever the input. state and the range ends are never read.
    /// </summary>
    internal static unsafe int CompareRangeLeftFirst(NativeStd.zd* self, int* state, sbyte* _First1, sbyte* _Last1, sbyte** _Mid1, sbyte* _First2, sbyte* _Last2, sbyte** _Mid2)
    {
        *_Mid1 = _First1;
        *_Mid2 = _First2;
        return 3;
    }
    internal static unsafe int CompareRangeRightFirst(NativeStd.zd* self, int* state, sbyte* _First1, sbyte* _Last1, sbyte** _Mid1, sbyte* _First2, sbyte* _Last2, sbyte** _Mid2)
    {
        *_Mid1 = _First1;
        *_Mid2 = _First2;
        return 3;
    }
    internal static unsafe int CompareRangeSecondOnly(NativeStd.zd* self, int* state, sbyte* _First2, sbyte* _Last2, sbyte** _Mid2)
    {
        *_Mid2 = _First2;
        return 3;
    }
    /// <summary>
    /// Returns the smaller of _Count and the number of bytes between the two pointers. Example: 10
    /// bytes available and _Count 4 gives 4; 3 available and _Count 8 gives 3.
    /// </summary>
    internal static unsafe int CountRangeUpTo(NativeStd.zd* self, int* state, sbyte* _First1, sbyte* _Last1, uint _Count)
    {
        int available = (int)((nint)_Last1 - (nint)_First1);
        return (int)Math.Min(_Count, (uint)available);
    }
    /// <summary>
    /// Same empty-inline setup as InitStringFill, then the fjv overload that takes a pointer and a
    /// count.
    /// </summary>
    internal static unsafe NativeStd.gt* InitStringFromPtr(NativeStd.gt* self, sbyte* _Ptr, uint _Count)
    {
        *(int*)((nint)self + 20) = 15;
        *(int*)((nint)self + 16) = 0;
        *(sbyte*)self = 0;
        fjv(self, _Ptr, _Count);
        return self;
    }
    /// <summary>
    /// Builds the ios base, stores the buffer at 56, zeroes 60, and keeps iqy(self, 32) at 64. If
    /// no buffer was given, the state word at offset 12 is ORed with 4 and written back through
    /// ffb, so the stream starts flagged. kbp is called last, and only when _Isstd is true.
    /// </summary>
    internal static unsafe void InitIstreamWithBuf(NativeStd.hi* self, NativeStd.hj* _Strbuf, [MarshalAs(UnmanagedType.U1)] bool _Isstd)
    {
        InitIosBase((NativeStd.ios_base*)self);
        *(int*)((nint)self + 56) = (int)_Strbuf;
        *(int*)((nint)self + 60) = 0;
        *(sbyte*)((nint)self + 64) = iqy(self, 32);
        if (*(int*)((nint)self + 56) == 0)
        {
            int state = *(int*)((nint)self + 12) | 4;
            ffb((NativeStd.ios_base*)self, state, false);
        }
        if (_Isstd)
        {
            kbp((NativeStd.ios_base*)self);
        }
    }
    /// <summary>
    /// Each pointer is stored as a 32-bit slot. The two first pointers go to 16 and 20, the two
    /// next pointers to 32 and 36, the two counts to 48 and 52. InitYvFile fills the same slots.
    /// </summary>
    internal static unsafe void SetStreambufPointers(NativeStd.hj* self, sbyte** _Gf, sbyte** _Gn, int* _Gc, sbyte** _Pf, sbyte** _Pn, int* _Pc)
    {
        *(int*)((nint)self + 16) = (int)_Gf;
        *(int*)((nint)self + 20) = (int)_Pf;
        *(int*)((nint)self + 32) = (int)_Gn;
        *(int*)((nint)self + 36) = (int)_Pn;
        *(int*)((nint)self + 48) = (int)_Gc;
        *(int*)((nint)self + 52) = (int)_Pc;
    }
    /// <summary>
    /// A node's first slot is the link FreeYqTree follows to the next node, so viewing the node as
    /// a pointer-to-node addresses that slot.
    /// </summary>
    internal static unsafe NativeStd.za._Node** CastNodeToHead(NativeStd.za._Node* _Pnode)
    {
        return (NativeStd.za._Node**)_Pnode;
    }
    internal static unsafe NativeStd.yu* GetNodeYu(NativeStd.za._Node* _Pnode)
    {
        return (NativeStd.yu*)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Returns self with nothing copied from other.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeValueCopier* AssignYx(NativeValueCopier* self, NativeValueCopier* other)
    {
        return self;
    }
    /// <summary>
    /// Deletes the memory at _Ptr once; count is not used.
    /// </summary>
    internal static unsafe void FreeNodeArray(NativeStd.ze* self, NativeStd.za._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Appends a copy of _Val to the end of an array of 28-byte strings whose begin, end and
    /// capacity-end pointers are the slots at 0, 4 and 8. If _Val lies inside the array, its index
    /// is taken before flm may grow the storage, and the source is rebuilt from the possibly new
    /// begin. Example: begin 1000 and _Val 1056 give index 2; after growth to begin 5000 the source
    /// is 5056.
    /// </summary>
    internal static unsafe void InsertStringAt(NativeStd.hr* self, NativeStd.gt* _Val)
    {
        uint last = (uint)*(int*)((nint)self + 4);
        // True when begin <= _Val < end, that is when _Val is one of this array's own elements.
        bool inside = (nuint)_Val < last && (uint)*(int*)self <= (nuint)_Val;
        if (inside)
        {
            nint index = ((nint)_Val - *(int*)self) / 28;
            // flm(self, 1) runs only when end equals capacity end, meaning there is no room for
            // one more element.
            if ((int)last == *(int*)((nint)self + 8))
            {
                flm(self, 1u);
            }
            NativeStd.gt* source = (NativeStd.gt*)(index * 28 + *(int*)self);
            NativeStd.gt* target = (NativeStd.gt*)*(int*)((nint)self + 4);
            bool constructed = false;
            try
            {
                // The end slot is first set to the empty inline state so fjv copies into a valid
                // string. If fjv throws, the finally block calls the two-argument delete on the
                // slot and the end pointer is not advanced.
                if (target != null)
                {
                    *(int*)((nint)target + 20) = 15;
                    *(int*)((nint)target + 16) = 0;
                    *(sbyte*)target = 0;
                    fjv(target, source);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
        }
        else
        {
            // _Val is outside the array here, so growth cannot move it and it is copied directly.
            if ((int)last == *(int*)((nint)self + 8))
            {
                flm(self, 1u);
            }
            NativeStd.gt* target = (NativeStd.gt*)*(int*)((nint)self + 4);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    *(int*)((nint)target + 20) = 15;
                    *(int*)((nint)target + 16) = 0;
                    *(sbyte*)target = 0;
                    fjv(target, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
        }
    }
    /// <summary>
    /// Returns result untouched; self is unused.
    /// </summary>
    internal static unsafe NativeStd.hw* ReturnHw(NativeStd.hr* self, NativeStd.hw* result)
    {
        return result;
    }
    internal static unsafe sbyte* GetEbData(NativeStd.eb* self)
    {
        return (sbyte*)*(int*)self;
    }
    /// <summary>
    /// Maps bits of _Mode to a new set: bit 1 clear adds 4, bit 2 clear adds 2, bit 8 gives 8, bit
    /// 4 gives 16. Example: _Mode 1 gives 2, _Mode 3 gives 0, _Mode 6 gives 4|16 = 20.
    /// </summary>
    internal static unsafe int ConvertOpenMode(NativeStd.yt* self, int _Mode)
    {
        int mode = 0;
        if ((_Mode & 1) == 0)
        {
            mode = 4;
        }
        if ((_Mode & 2) == 0)
        {
            mode = mode | 2;
        }
        if ((_Mode & 8) != 0)
        {
            mode = mode | 8;
        }
        if ((_Mode & 4) != 0)
        {
            mode = mode | 16;
        }
        return mode;
    }
    internal static unsafe NativeStd.xy* InitXyNode(NativeStd.xy* self, NativeStd.za._Node* _Pnode, NativeStd.zb* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.yu* GetXyYu(NativeStd.xy* self)
    {
        return (NativeStd.yu*)(*(int*)self + 12);
    }
    internal static unsafe NativeStd.xy* ReleaseXy(NativeStd.xy* self)
    {
        irj((NativeStd.zc*)self);
        return self;
    }
    internal static unsafe NativeStd.zc* ResetZc(NativeStd.zc* self)
    {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Stores only _Parg; _Pstring is ignored, as in InitEbFromArg.
    /// </summary>
    internal static unsafe NativeStd.hy* InitHyFromArg(NativeStd.hy* self, sbyte* _Parg, NativeStd._Container_base0* _Pstring)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    internal static unsafe NativeStd.gt* GetIbData(NativeStd.ib* self)
    {
        return (NativeStd.gt*)*(int*)self;
    }
    /// <summary>
    /// Steps by 28 bytes, one element of the string array InsertStringAt fills. AdvanceEc does the
    /// same.
    /// </summary>
    internal static unsafe NativeStd.ib* AdvanceIb(NativeStd.ib* self)
    {
        *(int*)self = *(int*)self + 28;
        return self;
    }
    internal static unsafe NativeStd.za._Node** GetYqHeadLink(NativeStd.yq* self)
    {
        return (NativeStd.za._Node**)(*(int*)((nint)self + 4) + 4);
    }
    /// <summary>
    /// Flag bytes at 68 and 69 of a node. FreeYqTree stops at a node whose byte 69 is nonzero.
    /// </summary>
    internal static unsafe sbyte* GetNodeFlagA(NativeStd.za._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 68);
    }
    internal static unsafe sbyte* GetNodeFlagB(NativeStd.za._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 69);
    }
    internal static unsafe NativeStd.za._Node** GetNodeLeftLink(NativeStd.za._Node* _Pnode)
    {
        return (NativeStd.za._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe NativeStd.za._Node** GetNodeRightLink(NativeStd.za._Node* _Pnode)
    {
        return (NativeStd.za._Node**)((nint)_Pnode + 8);
    }
    /// <summary>
    /// Returns self without reading _Parg or _Al; ConstructZf below is the same.
    /// </summary>
    internal static unsafe NativeStd.za* CopyZaFromYb(NativeStd.za* self, NativeStd.yb* _Parg, NativeValueCopier* _Al)
    {
        return self;
    }
    internal static unsafe NativeStd.eb* InitEbFromArg(NativeStd.eb* self, sbyte* _Parg, NativeStd._Container_base0* _Pstring)
    {
        *(int*)self = (int)_Parg;
        return self;
    }
    internal static unsafe NativeStd.zc* InitZcNode(NativeStd.zc* self, NativeStd.za._Node* _Pnode, NativeStd.zb* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    internal static unsafe NativeStd.gt* GetEcData(NativeStd.ec* self)
    {
        return (NativeStd.gt*)*(int*)self;
    }
    internal static unsafe NativeStd.ec* AdvanceEc(NativeStd.ec* self)
    {
        *(int*)self = *(int*)self + 28;
        return self;
    }
    /// <summary>
    /// Frees nodes by recursing on the link at offset 8 and looping along the link at offset 0. A
    /// node whose byte 69 is nonzero ends the walk and is not freed. Each freed node first has its
    /// value at offset 12 passed to inx, then is deleted. The next pointer is read before delete
    /// because the node's memory is gone afterwards. Recursion depth grows with the length of
    /// chains along offset 8.
    /// </summary>
    internal static unsafe void FreeYqTree(NativeStd.yq* self, NativeStd.za._Node* _Rootnode)
    {
        while (*(sbyte*)((nint)_Rootnode + 69) == 0)
        {
            FreeYqTree(self, (NativeStd.za._Node*)*(int*)((nint)_Rootnode + 8));
            NativeStd.za._Node* next = (NativeStd.za._Node*)*(int*)_Rootnode;
            NativeStd.yu* value = (NativeStd.yu*)((nint)_Rootnode + 12);
            inx((NativeStd.yw*)value);
            delete((void*)_Rootnode);
            _Rootnode = next;
        }
    }
    /// <summary>
    /// Address of the slot 8 bytes into the head node, the slot GetNodeRightLink would give for
    /// that node.
    /// </summary>
    internal static unsafe NativeStd.za._Node** GetYqRootLink(NativeStd.yq* self)
    {
        return (NativeStd.za._Node**)(*(int*)((nint)self + 4) + 8);
    }
    internal static unsafe NativeStd.zf* ConstructZf(NativeStd.zf* self, NativeStd.yb _Parg)
    {
        return self;
    }
    internal static unsafe NativeStd.ym* InitYmRange(NativeStd.ym* self, NativeStd.gt* _Val1, NativeStd.gt* _Val2)
    {
        iti((NativeStd.yn*)self, _Val1, _Val2);
        return self;
    }
    /// <summary>
    /// itk builds a node from _Val, and iss inserts it into self with false as the last argument;
    /// result carries iss's output.
    /// </summary>
    internal static unsafe NativeStd.zg* EmplaceYm(NativeStd.yq* self, NativeStd.zg* result, NativeStd.ym* _Val)
    {
        iss(self, result, itk((NativeStd.zb*)self, _Val), false);
        return result;
    }
    internal static unsafe NativeStd.ym* InitYmFromZh(NativeStd.ym* self, NativeStd.gt* _Val1, a.zh* _Val2)
    {
        itn((NativeStd.yn*)self, _Val1, _Val2);
        return self;
    }
    /// <summary>
    /// itp builds a node from _Val, and ist places it relative to _Where, writing into result.
    /// </summary>
    internal static unsafe NativeStd.yr* InsertYuAtWhere(NativeStd.yq* self, NativeStd.yr* result, NativeStd.xy _Where, NativeStd.yu* _Val)
    {
        ist(self, result, _Where, itp((NativeStd.zb*)self, _Val));
        return result;
    }
    internal static unsafe NativeStd.hr* IdentityHr(NativeStd.hr* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Reinterprets the value as a gt, so the value's first bytes must follow the gt layout.
    /// </summary>
    internal static unsafe NativeStd.gt* CastYuToGt(NativeStd.yu* _Val)
    {
        return (NativeStd.gt*)_Val;
    }
}

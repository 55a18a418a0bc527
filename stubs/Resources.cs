// Stand-in for the Win32 resource calls, because Mono has no Win32 resources: a resource ID is
// looked up among the program's own embedded resources BraveVik.TestPage.<id> (src/TestPages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// A found resource: its size as an int, followed by its bytes.
/// </summary>
internal struct HRSRC__
{
}

internal unsafe partial class Module1
{
	private static readonly Dictionary<int, IntPtr> foundResources = new Dictionary<int, IntPtr>();

	/// <summary>
	/// The name is an integer ID (MAKEINTRESOURCE). The type is not checked: every test page is
	/// RT_RCDATA. Each resource is copied to unmanaged memory once and kept, as a loaded module's are.
	/// </summary>
	internal static HRSRC__* FindResourceW(void* module, char* name, char* type)
	{
		int id = (int)name;
		IntPtr block;
		if (!foundResources.TryGetValue(id, out block))
		{
			using (Stream stream = typeof(Module1).Assembly.GetManifestResourceStream("BraveVik.TestPage." + id))
			{
				if (stream == null)
				{
					return null;
				}
				byte[] data = new byte[stream.Length];
				stream.Read(data, 0, data.Length);
				block = Marshal.AllocHGlobal(4 + data.Length);
				Marshal.WriteInt32(block, data.Length);
				Marshal.Copy(data, 0, block + 4, data.Length);
				foundResources[id] = block;
			}
		}
		return (HRSRC__*)block;
	}

	internal static void* LoadResource(void* module, HRSRC__* resource) => resource;
	internal static void* LockResource(void* resourceData) => (int*)resourceData + 1;
	internal static uint SizeofResource(void* module, HRSRC__* resource) => *(uint*)resource;
}

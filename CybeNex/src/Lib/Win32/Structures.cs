#region Using Directives

using System;
using System.Runtime.InteropServices;

#endregion

namespace CybeNex.Lib.Win32.Structures
{
	/// <summary>
	/// RECT: a rectangle by its left, top, right and bottom edges.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	/// <summary>
	/// PAINTSTRUCT, filled by BeginPaint and handed back to EndPaint.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PAINTSTRUCT
	{
		public IntPtr hdc;
		public int fErase;
		public RECT rcPaint;
		public int fRestore;
		public int fIncUpdate;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] rgbReserved;
	}

	/// <summary>
	/// MONITORINFOEX for GetMonitorInfo. User32 declares that import with the default (ANSI)
	/// character set, so the ANSI form is used here: szDevice holds CCHDEVICENAME (32) chars.
	/// Set cbSize to Marshal.SizeOf(typeof(MONITORINFOEX)) before the call.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MONITORINFOEX
	{
		public int cbSize;
		public RECT rcMonitor;
		public RECT rcWork;
		public int dwFlags;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szDevice;
	}

	/// <summary>
	/// INPUT for SendInput: a type tag followed by the mouse, keyboard or hardware union. The
	/// union is a separate struct so that it is aligned as in C on both 32- and 64-bit.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct INPUT
	{
		public const uint INPUT_MOUSE = 0;
		public const uint INPUT_KEYBOARD = 1;
		public const uint INPUT_HARDWARE = 2;

		public uint type;
		public INPUTUNION U;
	}

	[StructLayout(LayoutKind.Explicit)]
	public struct INPUTUNION
	{
		[FieldOffset(0)]
		public MOUSEINPUT mi;
		[FieldOffset(0)]
		public KEYBDINPUT ki;
		[FieldOffset(0)]
		public HARDWAREINPUT hi;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MOUSEINPUT
	{
		public int dx;
		public int dy;
		public uint mouseData;
		public uint dwFlags;
		public uint time;
		public UIntPtr dwExtraInfo;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct KEYBDINPUT
	{
		public ushort wVk;
		public ushort wScan;
		public uint dwFlags;
		public uint time;
		public UIntPtr dwExtraInfo;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct HARDWAREINPUT
	{
		public uint uMsg;
		public ushort wParamL;
		public ushort wParamH;
	}
}

/*
 * Exposes user32 functions to managed code through P/Invoke, mostly as direct externs whose
 * EntryPoint matches the method name. A few entries are managed wrappers around private externs.
 * GetWindowLong, SetWindowLong and mouse_event take or return 64-bit long values and narrow or
 * widen them to the native 32-bit int, while FW fixes two FindWindowEx arguments. The class holds
 * no state. Callers own the handles, device contexts and hooks they obtain and release them with
 * the matching calls.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace CybeNex.Lib.Win32
{
    public static class User32
    {
        #region Public Delegates

        /// <summary>
        /// Callback for EnumWindows and EnumChildWindows: returning true continues the enumeration,
        /// false stops it.
        /// </summary>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Hook callback for SetWindowsHookEx; by convention it forwards to CallNextHookEx so later
        /// hooks in the chain still see the event.
        /// </summary>
        public delegate int WindowsHookProc(int nCode, IntPtr wParam, IntPtr lParam);
        #endregion Public Delegates

        #region Public Methods and Operators

        /// <summary>
        /// Must be paired with EndPaint on the same window and PAINTSTRUCT, within WM_PAINT
        /// handling.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "BeginPaint")]
        public static extern IntPtr BeginPaint(IntPtr hWnd, ref Win32.Structures.PAINTSTRUCT paintStruct);

        /// <summary>
        /// idHook is the int handle returned by SetWindowsHookEx.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "EmptyClipboard")]
        public static extern bool EmptyClipboard();

        [DllImport("user32.dll", EntryPoint = "EndPaint")]
        public static extern bool EndPaint(IntPtr hWnd, ref Win32.Structures.PAINTSTRUCT paintStruct);

        /// <summary>
        /// The callback is typed as Delegate, so its signature is not checked at compile time; an
        /// EnumWindowsProc instance matches what the native side calls.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "EnumChildWindows")]
        public static extern bool EnumChildWindows(
            IntPtr hParent, Delegate lpEnumFunc, IntPtr lParam);

        [DllImport("User32.dll", EntryPoint = "EnumWindows")]
        public static extern bool EnumWindows(
            Delegate lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// No CharSet is given, so strings marshal as ANSI and the runtime binds functions with
        /// string or StringBuilder parameters to their ANSI exports, such as FindWindowA.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(
            IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// nMaxCount is the capacity of the StringBuilder; the return value is the number of
        /// characters copied, 0 on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        public static extern bool GetClientRect(IntPtr hWnd, out Win32.Structures.RECT rect);

        [DllImport("user32.dll", EntryPoint = "GetClipboardSequenceNumber")]
        public static extern int GetClipboardSequenceNumber();

        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr ptr);

        /// <summary>
        /// flags take the DCX_ options as a raw int; the DC obtained must later go to ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDCEx")]
        public static extern IntPtr GetDCEx(IntPtr hWnd, IntPtr hrgnClip, int flags);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll", EntryPoint = "GetDlgItem")]
        public static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll", EntryPoint = "GetDlgItemText")]
        public static extern uint GetDlgItemText(
            IntPtr hDlg, int nIDDlgItem, [Out] StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// The high bit of the result is set while the key is down, so a negative short means
        /// pressed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyState")]
        public static extern short GetKeyState(Win32.Definitions.VK vKey);

        [DllImport("user32.dll", EntryPoint = "GetMonitorInfo")]
        public static extern bool GetMonitorInfo(IntPtr hMonitor, ref Win32.Structures.MONITORINFOEX monitorinfo);

        [DllImport("user32.dll", EntryPoint = "GetParent")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
        public static extern int GetSystemMetrics(int index);

        [DllImport("user32.dll", EntryPoint = "GetTopWindow")]
        public static extern IntPtr GetTopWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// The return and new value are declared as long, which is 64 bits in .NET, while the
        /// native value is a 32-bit LONG, so the native calls take and return an int.
        /// </summary>
        public static long GetWindowLong(IntPtr hWnd, int nIndex)
        {
            // The int result widens to long with sign extension: a native 0x80000000 comes back as
            // -2147483648, not 2147483648.
            return GetWindowLongNative(hWnd, nIndex);
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLongNative(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern bool GetWindowRect(IntPtr hWnd, out Win32.Structures.RECT rect);

        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        [DllImport("user32.dll", EntryPoint = "GetWindowTextLength")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Returns the id of the thread that created the window and writes the process id into
        /// lpdwProcessId.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

        [DllImport("user32.dll", EntryPoint = "MonitorFromRect")]
        public static extern IntPtr MonitorFromRect(ref Win32.Structures.RECT rect, int dwFlags);

        /// <summary>
        /// The count parameters are declared as long (64-bit) and are narrowed to the native
        /// widths before being passed to the native function.
        /// </summary>
        public static void mouse_event(
            Win32.Definitions.MouseEvent dwMouseEventFlags, long dx, long dy, long cButtons, long dwExtraInfo)
        {
            // In a 64-bit process IntPtr holds the full long. In a 32-bit process new IntPtr(long)
            // throws for out-of-range values, so the value is first cut to its low 32 bits.
            IntPtr extraInfo = IntPtr.Size == 8 ? new IntPtr(dwExtraInfo) : new IntPtr(unchecked((int)dwExtraInfo));
            // unchecked keeps only the low 32 bits: dx of 0x100000005 becomes 5, and 0xFFFFFFFF
            // becomes -1.
            mouse_event_native(dwMouseEventFlags, unchecked((int)dx), unchecked((int)dy), unchecked((int)cButtons), extraInfo);
        }

        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouse_event_native(
            Win32.Definitions.MouseEvent dwMouseEventFlags, int dx, int dy, int cButtons, IntPtr dwExtraInfo);

        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        public static extern bool IsWindow(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "IsWindowEnabled")]
        public static extern bool IsWindowEnabled(IntPtr hwnd);

        [DllImport("User32.dll", EntryPoint = "IsWindowVisible")]
        public static extern bool IsWindowVisible(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "LockWorkStation")]
        public static extern bool LockWorkStation();

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        public static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Releases a DC obtained from GetDC, GetDCEx or GetWindowDC for the same window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// pInputs refers to a single INPUT, so the call describes one event; cbSize is the
        /// marshalled size of INPUT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendInput")]
        public static extern uint SendInput(uint nInputs, ref Win32.Structures.INPUT pInputs, int cbSize);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetCapture")]
        public static extern IntPtr SetCapture(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        public static extern IntPtr SetFocus(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Has an effect only on windows with the WS_EX_LAYERED extended style, which SetWindowLong
        /// can add.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetLayeredWindowAttributes")]
        public static extern bool SetLayeredWindowAttributes(IntPtr hwnd, int crKey, byte bAlpha, uint dwFlags);

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        public static extern IntPtr SetParent(IntPtr child, IntPtr newParent);

        /// <summary>
        /// Returns the hook handle, or 0 on failure. The delegate passed as lpfn must stay
        /// referenced until UnhookWindowsHookEx, since the native side holds only a function
        /// pointer to it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
        public static extern int SetWindowsHookEx(int idHook, WindowsHookProc lpfn, IntPtr hInstance, int threadId);

        public static long SetWindowLong(IntPtr hWnd, int nIndex, long dwNewLong)
        {
            // The new value is narrowed with unchecked, so only its low 32 bits reach the window;
            // the previous value comes back sign-extended as in GetWindowLong.
            return SetWindowLongNative(hWnd, nIndex, unchecked((int)dwNewLong));
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLongNative(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern bool SetWindowPos(
            IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        public static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);

        /// <summary>
        /// Takes the handle that SetWindowsHookEx returned.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
        public static extern bool UnhookWindowsHookEx(int idHook);

        /// <summary>
        /// Finds the first child of hwndParent with class lpszClass. Searching starts from the
        /// first child because hwndChildAfter is IntPtr.Zero, and the window name passed is
        /// null so any title matches.
        /// </summary>
        public static IntPtr FW(IntPtr hwndParent, string lpszClass)
        {
            return FindWindowEx(hwndParent, IntPtr.Zero, lpszClass, null);
        }

        #endregion Public Methods and Operators
    }
}

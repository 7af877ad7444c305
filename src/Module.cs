/*
 * Starts the program: Main runs on the single-threaded apartment Windows Forms needs and calls
 * WinMain, which runs Form1 until it closes. curFontSize is font size state shared with Form1.
 */
namespace GMOD10LUA
{
	using System;
	using System.Security;
	using System.Threading;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Empty struct used only as the pointee type of WinMain's handle parameters, which Main passes
    /// as null.
    /// </summary>
    internal struct HINSTANCE__
    {
    }

    internal unsafe class Module
    {
        /// <summary>
        /// Starts at 10 to match the 10-point font Form1 gives its text box.
        /// </summary>
        public static int curFontSize = 10;
        [STAThread]
        public static int Main()
        {
            // WinMain never reads these arguments; its return value becomes the process exit code.
            return WinMain(null, null, null, 1);
        }
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurityAttribute]
        public static extern unsafe int system(sbyte* p0);
        public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
        {
            System.Windows.Forms.Application.Run(new GMOD10LUA.Form1());
            return 0;
        }
    }
}

namespace GMOD10LUA
{
	using System.Security;
	using System.Threading;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.Runtime.InteropServices;

    internal unsafe class Module
    {
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurityAttribute]
        public static extern unsafe int system(sbyte* p0);
        public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
        {
            // The apartment must be set before any form is created. Dialogs and the clipboard need
            // an STA thread.
            Thread.CurrentThread.ApartmentState = ApartmentState.STA;
            System.Windows.Forms.Application.Run(new GMOD10LUA.Form1());
            return 0;
        }
    }
}

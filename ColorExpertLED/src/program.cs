/*
 * Starts the Windows Forms app: it sets visual styles and custom fonts, then probes three Visual
 * C++ runtime DLLs with LoadLibrary, running the vc_redist.x86.exe in the startup folder when one
 * fails to load, and finally shows MainForm.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenCvSharp;


namespace ColorExpertLED
{
    static class Program
    {
        [DllImport("kernel32", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string fileName);
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created; true selects GDI+ text rendering.
            Application.SetCompatibleTextRenderingDefault(true);

            FontLibrary.Init();//Init custom fonts

            string[] FL =
            { "MSVCP140.DLL",
              "VCRUNTIME140.DLL",
            "CONCRT140.DLL" };

            
            foreach (var item in FL)
            {
                Console.WriteLine(" >> " + item);
                //DLL불러오기 시도.
                IntPtr dllHandle = LoadLibrary(item);
                // A zero handle means Windows could not load the DLL.
                if (dllHandle == IntPtr.Zero)
                {
                    Console.WriteLine("파일 불러오기 실패!");// 실패하면 설치 유도.
                    try
                    {
                        string path = Application.StartupPath;
                        Console.WriteLine("path  >> " + path + "\\vc_redist.x86.exe" + "설치중...");
                        System.Diagnostics.Process VCI = System.Diagnostics.Process.Start(path + "\\vc_redist.x86.exe");
                        VCI.WaitForExit();
                        Console.WriteLine("설치 완료!");
                        // After one install finishes, the remaining DLLs are not probed.
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        Console.WriteLine("Exception : " + ex.Message);
                        // If the installer cannot start, the next DLL is still probed and may
                        // trigger another attempt.
                        continue;
                    }
                }
                //파일 불러온 핸들 값 출력.
                Console.WriteLine("불러온 파일 핸들: 0x{0:X8}", dllHandle.ToInt32());
            }

            // Blocks until MainForm closes.
            Application.Run(new MainForm());

        }
    }
}

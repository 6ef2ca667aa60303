/*
 * Provides a static logger that writes each message to the console and also, once InitLogger has
 * opened Output/TRACE_log.txt for appending, to that file, flushing after every write. WriteLine
 * and WowWriteLine prefix a date and a millisecond timestamp, and WowWriteLine adds a banner;
 * Write adds nothing. TraceColor formats one colour's measured luminance and chromaticity through
 * WriteLine.
 */
using ColorExpertLED;
using ColorExpertLED.Quavilor;
using System;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;

namespace ColorExpertLED
{
    public class DebugTestData
    {
        public static bool isUIMode = false;
    }

    //---------------------------------------------------------------------------
    // Logger
    //---------------------------------------------------------------------------
    public class Logger
    {
        private static StreamWriter streamWriter = null;        // stream writer

        public static void InitLogger()
        {
            // The folder is resolved against the process's current working directory.
            string workFolder = "Output";

            if (!Directory.Exists(workFolder))
            {
                Directory.CreateDirectory(workFolder);
            }

            // The true argument opens the file in append mode, so logs from earlier runs are kept.
            streamWriter = new StreamWriter(Path.Combine(workFolder, "TRACE_log.txt"), true);

            WriteLine("Init Logger");
        }

        public static void close()
        {
            if (streamWriter != null)
            {
                streamWriter.Close();
                streamWriter = null;
            }
        }

        /// <summary>
        /// str, with the timestamp prefix, is used as a composite format string even when args is
        /// empty, so literal braces in a message must be doubled or String.Format throws
        /// FormatException.
        /// </summary>
        public static void WriteLine(string str, params object[] args)
        {
            String nowTime, nowDate;
            DateTime now = DateTime.Now;
            nowDate = now.ToShortDateString();
            nowTime = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", now.Hour, now.Minute, now.Second, now.Millisecond);
            String logStr = "[" + nowDate + " " + nowTime + "] " + str;

            Console.WriteLine(logStr, args);

            // Before InitLogger or after close, messages reach the console only.
            if (streamWriter != null)
            {
                streamWriter.WriteLine(logStr, args);
                // Flushing each line keeps the file complete up to the last message if the process
                // stops abruptly.
                streamWriter.Flush();
            }
        }
        /// <summary>
        /// Adds no timestamp and no newline, so the text continues the current line.
        /// </summary>
        public static void Write(string str, params object[] args)
        {
            Console.Write(str, args);
            if (streamWriter != null)
            {
                streamWriter.Write(str, args);
                streamWriter.Flush();
            }
        }
        public static void WowWriteLine(string str, params object[] args)
        {
            String nowTime, nowDate;
            DateTime now = DateTime.Now;
            nowDate = now.ToShortDateString();
            nowTime = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", now.Hour, now.Minute, now.Second, now.Millisecond);
            String logStr = "[" + nowDate + " " + nowTime + "] ========================= " + str;

            Console.WriteLine(logStr, args);

            if (streamWriter != null)
            {
                streamWriter.WriteLine(logStr, args);
                streamWriter.Flush();
            }
        }

        /// <summary>
        /// Each xyY array holds x at index 0, y at 1 and luminance Y at 2; Lv is printed with two
        /// decimals and x, y with four. A colour other than the four listed logs nothing.
        /// </summary>
        public static void TraceColor(CSpotData SpotData, COLOR color)
        {
            String colorName = "Red";
            if (color == COLOR.RED)
            {
                colorName = "Red";
                Logger.WriteLine(colorName);
                Logger.WriteLine("Lv, (x, y) : {0:F2}, ({1:F4}, {2:F4})", SpotData.R_xyY[2], SpotData.R_xyY[0], SpotData.R_xyY[1]);
            }
            else if (color == COLOR.GREEN)
            {
                colorName = "Green";
                Logger.WriteLine(colorName);
                Logger.WriteLine("Lv, (x, y) : {0:F2}, ({1:F4}, {2:F4})", SpotData.G_xyY[2], SpotData.G_xyY[0], SpotData.G_xyY[1]);
            }
            else if (color == COLOR.BLUE)
            {
                colorName = "Blue";
                Logger.WriteLine(colorName);
                Logger.WriteLine("Lv, (x, y) : {0:F2}, ({1:F4}, {2:F4})", SpotData.B_xyY[2], SpotData.B_xyY[0], SpotData.B_xyY[1]);
            }
            else if (color == COLOR.WHITE)
            {
                colorName = "White";
                Logger.WriteLine(colorName);
                Logger.WriteLine("Lv, (x, y) : {0:F2}, ({1:F4}, {2:F4})", SpotData.W_xyY[2], SpotData.W_xyY[0], SpotData.W_xyY[1]);
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace ColorExpertLED
{
    class FontLibrary
    {
        public static System.Collections.Generic.Dictionary<string, System.Drawing.FontFamily> Families
        {
            get
            {
                // Returns null, not an empty dictionary, until Init has filled it, so callers must
                // check for null.
                if (fontFamily.Count == 0) return null;
                return fontFamily;
            }
        }

        public static bool IsInit { get { return bInit; } }

        static bool bInit = false;

        static System.Drawing.Text.PrivateFontCollection privateFont = new System.Drawing.Text.PrivateFontCollection();
        public static System.Collections.Generic.Dictionary<string, System.Drawing.FontFamily> fontFamily = new Dictionary<string, System.Drawing.FontFamily>();

        /// <summary>
        /// Loads the five embedded weights, 200 to 600, in order.
        /// </summary>
        public static void Init()
        {
            List<byte[]> arrByte = new List<byte[]>();
            arrByte.Add(ColorExpertLED.Properties.Resources.QuavilorOne200);
            arrByte.Add(ColorExpertLED.Properties.Resources.QuavilorOne300);
            arrByte.Add(ColorExpertLED.Properties.Resources.QuavilorOne400);
            arrByte.Add(ColorExpertLED.Properties.Resources.QuavilorOne500);
            arrByte.Add(ColorExpertLED.Properties.Resources.QuavilorOne600);

            foreach (var fontData in arrByte)
            {
                // AddMemoryFont takes a pointer and length, so each resource is copied into
                // unmanaged memory first. The collection reads that memory for as long as it lives,
                // which is the whole process, so the copy is never freed.
                IntPtr dat = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(fontData.Length);
                System.Runtime.InteropServices.Marshal.Copy(fontData, 0, dat, fontData.Length);
                privateFont.AddMemoryFont(dat, fontData.Length);
            }

            // libgdiplus (Mono) can neither measure nor draw a font of a private collection, so
            // there each family is taken by its name from the installed fonts.
            System.Drawing.FontFamily[] families = privateFont.Families;
            if (Type.GetType("Mono.Runtime") != null)
                families = Array.ConvertAll(families, f => new System.Drawing.FontFamily(f.Name));

            // Keys are bound by position in Families, so if the collection holds fewer than five
            // families, an index here throws and IsInit stays false.
            fontFamily["S200"] = families[0];
            fontFamily["S300"] = families[1];
            fontFamily["S400"] = families[2];
            fontFamily["S500"] = families[3];
            fontFamily["S600"] = families[4];

            bInit = true;
        }
    }
}

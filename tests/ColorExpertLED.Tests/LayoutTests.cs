using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ColorExpertLED.Tests
{
    /// <summary>Layout import, the LED pattern window and the S-Box target-module search.</summary>
    public class LayoutTests : IDisposable
    {
        readonly string dir = NewFolder();

        public LayoutTests() { Ui.TakeMessages(); }

        public void Dispose() { Directory.Delete(dir, true); }

        static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "layout_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Writes one group's layout file: 2x2 cabinets of cw x ch pixels with mw x mh modules, ids
        /// group*10 + 1..4 row by row; cabinet otherId, when given, has otherMw wide modules.
        /// </summary>
        static string WriteLayout(string folder, string sbox, int group, int cw, int ch, int mw, int mh,
            int otherId = 0, int otherMw = 0, string name = null)
        {
            int id = group * 10 + 1;
            var lines = new List<string> { ",,,,,CabinetNumber,4", $",,,,,{id},{id + 1}", $",,,,,{id + 2},{id + 3}",
                ",,,,,CabinetDescriptionList", ",,,,,ID,CX,CY,CWIDTH,CHEIGHT,MWIDTH,MHEIGHT" };
            for (int k = 0; k < 4; k++)
                lines.Add($",,,,,{id + k},{k % 2 * cw},{k / 2 * ch},{cw},{ch},{(id + k == otherId ? otherMw : mw)},{mh}");
            string path = Path.Combine(folder, name ?? $"LED_S-Box_{sbox}_Cabinet Group {group}_{sbox}{group}.csv");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Runs importLayoutFile and answers its file dialog (under Mono a managed form): first the
        /// files' folder goes into its file name box and Open, which moves the dialog there, then the
        /// quoted paths and Open. Moving there matters: the dialog starts in the folder remembered in
        /// ~/.mono/mwf_config (LastFolder, shared by every Mono program and test run), and when that
        /// folder no longer exists Open refuses with a '"..." does not exist' message box and keeps
        /// the dialog open. The answer is retried while the dialog stays open.
        /// </summary>
        static bool Import(MainForm form, params string[] files)
        {
            bool? result = null;
            string folder = Path.GetDirectoryName(files[0]);
            Timer timer = Ui.Run(() =>
            {
                var t = new Timer { Interval = 100 };
                bool busy = false;
                t.Tick += (s, e) =>
                {
                    if (busy || result.HasValue)
                        return;
                    // The open file dialog: a visible managed dialog with a "File name:" box and Open.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible
                        && f.Controls.OfType<Label>().Any(l => l.Text == "File name:") && f.Controls.OfType<Button>().Any(b => b.Text == "Open"));
                    if (dialog == null)
                        return;
                    busy = true;
                    try
                    {
                        Label label = dialog.Controls.OfType<Label>().First(l => l.Text == "File name:");
                        ComboBox box = dialog.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First();
                        Button open = dialog.Controls.OfType<Button>().First(b => b.Text == "Open");
                        box.Text = folder;
                        open.PerformClick();
                        if (!dialog.Visible)
                            return;
                        box.Text = string.Join(" ", files.Select(f => "\"" + f + "\""));
                        open.PerformClick();
                    }
                    finally { busy = false; }
                };
                t.Start();
                return t;
            });
            try
            {
                Ui.Begin(() => result = CabinetLayoutFileManager.importLayoutFile(form));
                Assert.True(Ui.WaitFor(() => result.HasValue));
            }
            finally { Ui.Run(() => timer.Dispose()); }
            return result.Value;
        }

        [Fact]
        public void TwoByTwoLayoutsOfTwoSBoxesLandAtTheirRowsAndColumns()
        {
            WithMainForm(form =>
            {
                Assert.True(Import(form,
                    WriteLayout(dir, "127.0.0.1", 1, 480, 270, 160, 135),
                    WriteLayout(dir, "127.0.0.1", 2, 480, 270, 240, 90),
                    WriteLayout(dir, "127.0.0.2", 3, 480, 270, 160, 135)));
                Assert.Empty(Ui.TakeMessages());
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, form.SBoxs.Keys.OrderBy(k => k));
                Assert.Equal("127.0.0.2", form.currentSboxIP);
                Assert.Equal(new[] { 1, 2 }, form.SBoxs["127.0.0.1"].MasterCabinets.Keys.OrderBy(k => k));
                Assert.Equal(new[] { 3 }, form.SBoxs["127.0.0.2"].MasterCabinets.Keys);

                MasterCabinet group = form.SBoxs["127.0.0.1"].MasterCabinets[2];
                Assert.Equal(2, group.GroupID);
                Assert.Equal("127.0.0.12", group.IP);
                CabinetLayout layout = group.cabinetLayout;
                // 1920 / 480 columns and 1080 / 270 rows; the four cabinets fill the top-left 2x2.
                Assert.Equal(4, layout.Col);
                Assert.Equal(4, layout.Row);
                for (int k = 0; k < 4; k++)
                {
                    RowCol at = layout.CabinetLocation(21 + k);
                    Assert.Equal((k / 2, k % 2), (at.row, at.col));
                    Assert.Equal(21 + k, layout.getCabinetByXY(at).id);
                }
                Cabinet cabinet = layout.getCabinetByID(24);
                Assert.Equal((480, 270, 480, 270), (cabinet.cx, cabinet.cy, cabinet.cWidth, cabinet.cHeight));
                Assert.Equal((2, 3, 6), (cabinet.ModuleCol, cabinet.ModuleRow, cabinet.ModuleCount));
                Assert.Null(layout.cabinets[0, 2]);
                Assert.Equal(new[] { 21, 22, 23, 24 }, layout.CabinetList.Select(c => c.id));
            });
        }

        [Theory]
        [InlineData("layout.csv", ",,,,,ID,CX,CY,CWIDTH,CHEIGHT,MWIDTH,MHEIGHT", "File name is not matching with pattern")]
        [InlineData("Cabinet Group 1_127.0.0.11.csv", ",,,,,ID,CX,CY,CWIDTH,CHEIGHT,MWIDTH,MHEIGHT", "File name is not matching with pattern")]
        [InlineData("LED_S-Box_box_Cabinet Group 1_127.0.0.11.csv", ",,,,,ID,CX,CY,CWIDTH,CHEIGHT,MWIDTH,MHEIGHT", "File name is not matching with pattern")]
        [InlineData("LED_S-Box_127.0.0.1_Cabinet Group 1_127.0.0.11.csv", ",,,,,ID,CX,CY,WIDTH", "File is not valid ")]
        public void BadFileIsRefusedWithItsMessage(string name, string header, string message)
        {
            string path = WriteLayout(dir, "", 1, 480, 270, 160, 135, name: name);
            File.WriteAllLines(path, File.ReadAllLines(path).Select(l => l.Contains(",ID,") ? header : l));
            WithMainForm(form =>
            {
                Assert.False(Import(form, path));
                Assert.StartsWith(message, Assert.Single(Ui.TakeMessages()));
                Assert.Null(form.currentSboxIP);
            });
        }

        /// <summary>What the wall camera sees: the top-most pattern window drawn with DrawToBitmap.</summary>
        static Color[,] Shot(LedPatternForm form)
        {
            return Ui.Run(() =>
            {
                Assert.True(form.Visible && form.TopMost);
                Assert.Equal(Screen.AllScreens.Last().Bounds.Location, form.Location);
                using (var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
                {
                    form.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    var pixels = new Color[bmp.Width, bmp.Height];
                    for (int i = 0; i < pixels.Length; i++)
                        pixels[i % bmp.Width, i / bmp.Width] = bmp.GetPixel(i % bmp.Width, i / bmp.Width);
                    return pixels;
                }
            });
        }

        static void With<T>(Func<T> make, Action<T> test) where T : Form
        {
            T form = Ui.Run(make);
            try { test(form); }
            finally { Ui.Run(() => form.Dispose()); }
        }

        static void WithMainForm(Action<MainForm> test) { With(() => new MainForm(), test); }

        static void WithPatternForm(Action<LedPatternForm> test) { With(() => new LedPatternForm { Size = new Size(40, 31) }, test); }

        /// <summary>The shot of the 40x31 window holds exactly the expected colour at each pixel.</summary>
        static void Expect(LedPatternForm form, Func<int, int, Color> expected)
        {
            Color[,] shot = Shot(form);
            for (int i = 0; i < 40 * 31; i++)
                Assert.True(expected(i % 40, i / 40).ToArgb() == shot[i % 40, i / 40].ToArgb(), $"pixel {i % 40},{i / 40}: {shot[i % 40, i / 40]}");
        }

        static bool Lit(int x, int y, int rowInterval, int colInterval, int size, int startRow, int startCol)
        {
            int row = y / size - startRow, col = x / size - startCol;
            return row >= 0 && col >= 0 && row % rowInterval == 0 && col % colInterval == 0;
        }

        [Theory]
        [InlineData(1, 1, 1, COLOR.WHITE, 0, 0, 255, 255, 255)]
        [InlineData(2, 3, 3, COLOR.RED, 1, 2, 255, 0, 0)]
        [InlineData(4, 2, 1, COLOR.GREEN, 3, 1, 0, 255, 0)]
        [InlineData(3, 3, 3, COLOR.BLUE, 0, 1, 0, 0, 255)]
        public void PatternLightsExactlyTheBlocksOfItsIntervalsAndStart(int rowInterval, int colInterval, int size,
            COLOR color, int startRow, int startCol, int r, int g, int b)
        {
            WithPatternForm(form =>
            {
                Ui.Run(() => form.displayPattern(rowInterval, colInterval, size, color, startRow, startCol));
                Expect(form, (x, y) => Lit(x, y, rowInterval, colInterval, size, startRow, startCol) ? Color.FromArgb(r, g, b) : Color.Black);
            });
        }

        [Fact]
        public void EveryBlockIsLitOnceOverTheStartsAndCornersImagesAndHideShowWhatTheySay()
        {
            WithPatternForm(form =>
            {
                var count = new int[40, 31];
                for (int startRow = 0; startRow < 2; startRow++)
                    for (int startCol = 0; startCol < 3; startCol++)
                    {
                        Ui.Run(() => form.displayPattern(2, 3, 3, COLOR.WHITE, startRow, startCol));
                        Color[,] shot = Shot(form);
                        for (int i = 0; i < count.Length; i++)
                            count[i % 40, i / 40] += shot[i % 40, i / 40].R / 255;
                    }
                Assert.All(count.Cast<int>(), n => Assert.Equal(1, n));

                // The corner blocks take the last pattern's block size (3).
                Ui.Run(() => form.displayCorner());
                Expect(form, (x, y) => (x < 3 || x >= 37) && (y < 3 || y >= 28) ? Color.White : Color.Black);

                Ui.Run(() => form.Hide());
                Assert.False(Ui.Run(() => form.Visible));
                string missing = Path.Combine(dir, "compensation_img.bmp");
                Ui.Run(() => form.displayBitmap(missing));
                Assert.Equal("Image file is not found : " + missing, Assert.Single(Ui.TakeMessages()));
                Assert.False(Ui.Run(() => form.Visible));

                using (var image = new Bitmap(5, 4))
                {
                    for (int x = 0; x < 5; x++)
                        for (int y = 0; y < 4; y++)
                            image.SetPixel(x, y, Color.FromArgb(10 * x, 20 * y, 100));
                    image.Save(missing, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                Ui.Run(() => form.displayBitmap(missing));
                Expect(form, (x, y) => x < 5 && y < 4 ? Color.FromArgb(10 * x, 20 * y, 100) : Color.Black);
            });
        }

        /// <summary>
        /// S-Box A: groups 1 to 3 of 960x540 cabinets with 3x2 modules, group 4 with 2x2 modules.
        /// S-Box B: group 1 whose cabinet 12 has 2x2 modules, group 2 without a group 4, group 3 of
        /// three cabinet rows (960x360), group 5, and group 6 of 640 wide cabinets (the third
        /// layout column empty).
        /// </summary>
        static readonly Lazy<MainForm> searchLayouts = new Lazy<MainForm>(() =>
        {
            string folder = NewFolder();
            MainForm form = Ui.Run(() => new MainForm());
            Assert.True(Import(form,
                WriteLayout(folder, A, 1, 960, 540, 320, 270), WriteLayout(folder, A, 2, 960, 540, 320, 270),
                WriteLayout(folder, A, 3, 960, 540, 320, 270), WriteLayout(folder, A, 4, 960, 540, 480, 270),
                WriteLayout(folder, B, 1, 960, 540, 320, 270, 12, 480), WriteLayout(folder, B, 2, 960, 540, 320, 270),
                WriteLayout(folder, B, 3, 960, 360, 320, 180), WriteLayout(folder, B, 5, 960, 540, 320, 270),
                WriteLayout(folder, B, 6, 640, 540, 320, 270)));
            Directory.Delete(folder, true);
            return form;
        });

        const string A = "127.0.0.1", B = "127.0.0.2";

        static SBoxDevice SBox(string name) { return searchLayouts.Value.SBoxs[name]; }

        [Theory]
        [InlineData(1, 12, 1, 1)]   // another cabinet: its first module
        [InlineData(2, 11, 3, 1)]   // another group: its first module
        [InlineData(1, 11, 3, 2)]   // last module column: one module left
        [InlineData(1, 11, 6, 5)]
        [InlineData(1, 11, 1, 2)]   // otherwise one module right
        [InlineData(1, 11, 4, 5)]
        public void TargetModuleInCabinet(int targetGroup, int targetCabinet, int refModule, int expected)
        {
            Assert.Equal(FindTargetModuleResult.Success,
                SBox(A).getTargetModuleByReferenceModuleInCabinet(1, 11, refModule, targetGroup, targetCabinet, out int module));
            Assert.Equal(expected, module);
        }

        [Theory]
        [InlineData(A, -1, 0, 0, FindTargetModuleResult.Success, 1, 11, 1)]           // start: first group's first cabinet
        [InlineData(A, 1, 11, 7, FindTargetModuleResult.NotFoundRefModule, 0, 0, 0)] // module beyond the cabinet
        [InlineData(A, 1, 11, 0, FindTargetModuleResult.NotFoundRefModule, 0, 0, 0)]
        [InlineData(A, 1, 11, 1, FindTargetModuleResult.Success, 1, 11, 2)]          // next module in the cabinet
        [InlineData(A, 1, 13, 5, FindTargetModuleResult.Success, 1, 13, 6)]
        [InlineData(A, 1, 11, 3, FindTargetModuleResult.Success, 1, 12, 1)]          // next cabinet, same row of modules
        [InlineData(A, 1, 13, 6, FindTargetModuleResult.Success, 1, 14, 4)]
        [InlineData(B, 1, 11, 3, FindTargetModuleResult.ModuleLayoutDiff, 1, 12, 0)] // next cabinet's grid differs
        [InlineData(B, 6, 62, 2, FindTargetModuleResult.Success, 6, 62, 1)]          // no cabinet to the right: back one
        [InlineData(A, 1, 12, 3, FindTargetModuleResult.Success, 3, 31, 1)]          // row end of group 1 into group 3
        [InlineData(A, 1, 14, 6, FindTargetModuleResult.Success, 3, 33, 4)]
        [InlineData(A, 2, 22, 3, FindTargetModuleResult.ModuleLayoutDiff, 4, 41, 0)] // group 4's grid differs
        [InlineData(B, 1, 12, 2, FindTargetModuleResult.Success, 3, 0, 0)]           // group 3's row count differs
        [InlineData(B, 2, 22, 3, FindTargetModuleResult.Success, 2, 22, 2)]          // no group 4: back one
        [InlineData(A, 3, 32, 3, FindTargetModuleResult.Success, 3, 32, 2)]          // groups 3 and 4 end: back one
        [InlineData(A, 4, 44, 4, FindTargetModuleResult.Success, 4, 44, 3)]
        [InlineData(B, 5, 52, 3, FindTargetModuleResult.NotFoundRefModule, 0, 0, 0)] // other groups end there
        public void TargetModuleInScreen(string sbox, int refGroup, int refCabinet, int refModule,
            FindTargetModuleResult result, int group, int cabinet, int module)
        {
            Assert.Equal(result, SBox(sbox).getTargetModuleByReferenceModuleInScreen(refGroup, refCabinet, refModule,
                out int g, out int c, out int m));
            Assert.Equal((group, cabinet, module), (g, c, m));
        }

        [Fact]
        public void TargetModuleInScreenWithoutGroupsFindsNone()
        {
            Assert.Equal(FindTargetModuleResult.NotFoundRefModule,
                new SBoxDevice("127.0.0.1").getTargetModuleByReferenceModuleInScreen(-1, -1, -1, out int g, out int c, out int m));
            Assert.Equal((0, 0, 0), (g, c, m));
        }
    }
}

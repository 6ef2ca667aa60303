/*
 * Two tests drive the main window on the shared UI thread from Ui. The first shows the form,
 * checks which page is visible before and after clicking the colorimeter tab button, and then
 * reads the trace log. The second queues the help click with Ui.Begin, because the popup it opens
 * would hold a synchronous Invoke. It then waits for the popup, checks its version label and
 * closes it.
 */
using ColorExpertLED.Popup;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ColorExpertLED.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainFormOpensWithBothPagesAndLogs()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                // Pumps pending window messages so the form has finished showing before its pages
                // are checked.
                Application.DoEvents();
                Assert.True(form.dslrPage.Visible);
                Assert.False(form.colorimeterPage.Visible);
                Assert.Same(form, form.dslrPage.mainForm);
                // With no layout imported, the DSLR page asks for one.
                Assert.Contains(form.dslrPage.Controls.OfType<Control>(), c => c is NoImportedLayoutForm);
                Ui.Click(Ui.Find<Control>(form, "colorimeterTabButton"));
                Assert.True(form.colorimeterPage.Visible);
                Assert.False(form.dslrPage.Visible);
                form.Close();
            });
            // The log file is read after Run returns, off the UI thread, from the Output folder
            // under the working directory.
            Assert.Contains("Init Logger", File.ReadAllText(Path.Combine("Output", "TRACE_log.txt")));
        }

        [Fact]
        public void HelpShowsAboutAndClosesWithHelp()
        {
            MainForm form = Ui.Run(() => { MainForm f = new MainForm(); f.Show(); return f; });
            Ui.Begin(() => Ui.Click(Ui.Find<Control>(form, "helpButton")));
            // The popup appears only once the queued click has run, so this polls every 50 ms for
            // up to 20 seconds.
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<HelpPopup>().Any(p => p.Visible)));
            HelpPopup popup = Ui.Run(() => Application.OpenForms.OfType<HelpPopup>().First());
            Ui.Run(() =>
            {
                Assert.Equal("Version : " + typeof(MainForm).Assembly.GetName().Version, Ui.Find<Label>(popup, "HelpPopUpVersionTitle").Text);
                Ui.Click(Ui.Find<Control>(popup, "HelpPopUpCloseButton"));
            });
            Assert.True(Ui.WaitFor(() => !popup.Visible));
            // The test expects closing through the popup's own close button to leave "HELP" as its
            // result.
            Assert.Equal("HELP", popup.PopupResult);
            Ui.Run(() => form.Close());
        }
    }
}

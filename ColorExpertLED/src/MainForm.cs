using ColorExpertLED.Popup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ColorExpertLED
{
    /// <summary>
    /// The main window: the DSLR page and the colorimeter page, one shown at a time, the imported
    /// S-Boxes keyed by IP, and the Help button.
    /// </summary>
    public partial class MainForm : Form
    {
        private Dictionary<string, SBoxDevice> sBoxs = new Dictionary<string, SBoxDevice>();

        /// <summary>
        /// IP of the S-Box the pages work on; the last imported one until a page's control box
        /// list changes it.
        /// </summary>
        public string currentSboxIP;

        public MainForm()
        {
            InitializeComponent();
            Icon = Properties.Resources.colorexpert_led_32;
            Directory.CreateDirectory(Properties.Settings.Default.DSLR_PATH);
            Directory.CreateDirectory(Properties.Settings.Default.COLORI_PATH);
        }

        public Dictionary<string, SBoxDevice> SBoxs
        {
            get { return sBoxs; }
        }

        public void addSBox(string ip)
        {
            if (!sBoxs.ContainsKey(ip))
            {
                sBoxs.Add(ip, new SBoxDevice(ip));
            }
        }

        /// <summary>
        /// Shows the popup modal over this form and returns the string it closed with.
        /// </summary>
        public string ShowPopup(CustomPopup popup)
        {
            popup.ShowDialog(this);
            return popup.PopupResult;
        }

        protected override void OnLoad(EventArgs e)
        {
            Logger.InitLogger();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            foreach (SBoxDevice sbox in sBoxs.Values)
            {
                sbox.Dispose();
            }
            Logger.close();
        }

        private void dslrTabButton_Click(object sender, EventArgs e)
        {
            colorimeterPage.Visible = false;
            dslrPage.Visible = true;
        }

        private void colorimeterTabButton_Click(object sender, EventArgs e)
        {
            dslrPage.Visible = false;
            colorimeterPage.Visible = true;
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            ShowPopup(new HelpPopup(typeof(MainForm).Assembly.GetName().Version.ToString()));
        }
    }
}

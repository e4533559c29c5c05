/*
 * Shows a borderless, topmost warning window when an unknown USB mass storage device is found. The
 * constructor does all the setup in order: it reads the command-line arguments, then the parent
 * directory's USBSecure.ini, fills built-in German or English texts for any key still at
 * "default", reads the blocked device id from the user's temp folder, and looks up a vendor name
 * in vendors.txt. Confirm exits with code 0. In "poweruser" mode an unlock link can move the
 * blocked-device file to USBSecure-AdditionalDevices.cfg and then exit. The more-info link opens
 * the UsbLink value from the ini.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DisableKeyboard
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Either "deutsch" or "englisch"; picks the built-in texts and the window title. Set first
        /// from args[1], then possibly overridden by the ini "language" key.
        /// </summary>
        public string sprache = "englisch";
        /// <summary>
        /// Raw value of the ini "language" key; only "german" or "english" (any case) change
        /// sprache.
        /// </summary>
        public string templanguage = "default";
        public string username = "unknown";
        /// <summary>
        /// The Text* fields start as "default", which means no ini value was found; any field still
        /// holding "default" after the ini pass gets a built-in text in the chosen language.
        /// </summary>
        public string TextUsbWarning1 = "default";
        public string TextUsbWarning2 = "default";
        public string TextUsbUnlock1 = "default";
        public string TextUsbUnlock2 = "default";
        public string TextUsbUnlockLink = "default";
        public string TextUsbConfirmButton = "default";
        public string TextUsbLink = "default";
        /// <summary>
        /// Target opened by the more-info link; it has no built-in replacement, so it keeps
        /// "default" unless the ini sets usblink.
        /// </summary>
        public string UsbLink = "default";
        /// <summary>
        /// Directory of the running assembly, without a trailing separator; the ini path and
        /// vendors.txt are built from it.
        /// </summary>
        public string owndir = "";
        /// <summary>
        /// "user" hides the unlock link; only "poweruser" keeps it visible.
        /// </summary>
        public string usermode = "user";
        public char char13_char = ((char)13);
        public string char13 = "";

        public Form1(string[] args)
        {

            this.InitializeComponent();

            this.username = System.Environment.GetEnvironmentVariable("USERNAME");

            this.char13 = char13_char.ToString();

            this.Text = "USB mass storage";

            // Needs at least three arguments: args[1] is the language and args[2] is the user
            // mode; args[0] is not read here. With fewer than three the process ends with exit
            // code 1 before the window is shown.
            if (args.Length < 3)
            {
                System.Environment.Exit(1);
            }

            if (args[1] == "deutsch")
            {
                this.sprache = "deutsch";
            }

            if (args[1] == "englisch")
            {
                this.sprache = "englisch";
            }

            // "default" follows the installed UI culture: "deu" gives German, anything else
            // English. Any other args[1] value leaves the initial "englisch".
            if (args[1] == "default")
            {
                if (System.Globalization.CultureInfo.InstalledUICulture.ThreeLetterWindowsLanguageName.ToLower() == "deu")
                {
                    this.sprache = "deutsch";
                }
                else
                {
                    this.sprache = "englisch";
                }
            }

            // Case-insensitive match, so "PowerUser" also enables the unlock link.
            if (args[2].ToLower() == "poweruser")
            {
                this.usermode = "poweruser";
            }

      

            linkLabelUnlock.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // "<unknown>" is the marker tested later; the vendor lookup runs only if the temp file
            // replaces it.
            this.textBoxVidPid.Text = "<unknown>";


            if (this.usermode == "user")
            {
                this.linkLabelUnlock.Visible = false;
            }





            // Messages
            string progpath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            this.owndir = "";
            // Cuts at the last separator, so "C:\app\bin\x.exe" gives "C:\app\bin". If there is no
            // separator, owndir stays empty.
            int post1 = progpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (post1 > -1)
            {
                this.owndir = progpath.Substring(0, post1);
            }



            string zeile = "";


            // get ini-file in parent directory
            try
            {
                // The ini sits one level above the program directory. If it cannot be opened or
                // read, the empty catch keeps every text at "default", so the built-in texts are
                // used.
                System.IO.StreamReader reader = new System.IO.StreamReader(this.owndir + "\\..\\USBSecure.ini", System.Text.Encoding.Default);

                while (reader.Peek() != -1)
                {
                    zeile = reader.ReadLine();
                    // Each line is checked against every key prefix without a break, and a later
                    // matching line overwrites an earlier one. The prefixes are distinct enough
                    // that "textusblink" and "textusbunlocklink" do not match each other.
                    if (zeile.ToLower().StartsWith("textusbwarning1"))
                    {
                        this.TextUsbWarning1 = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusbwarning2"))
                    {
                        this.TextUsbWarning2 = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusbunlock1"))
                    {
                        this.TextUsbUnlock1 = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusbunlock2"))
                    {
                        this.TextUsbUnlock2 = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusbunlocklink"))
                    {
                        this.TextUsbUnlockLink = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusbconfirmbutton"))
                    {
                        this.TextUsbConfirmButton = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("textusblink"))
                    {
                        this.TextUsbLink = this.GetText(zeile);
                    }
                    if (zeile.ToLower().StartsWith("usblink"))
                    {
                        this.UsbLink = this.GetText(zeile);
                    }
					if (zeile.ToLower().StartsWith("language"))
                    {
                        this.templanguage = this.GetText(zeile);
                    }
                }


                reader.Close();

                // Only these four texts turn a literal backslash-n in the ini into a real line
                // break; the link and button texts keep it as typed.
                this.TextUsbWarning1 = this.TextUsbWarning1.Replace(@"\n", System.Environment.NewLine);
                this.TextUsbWarning2 = this.TextUsbWarning2.Replace(@"\n", System.Environment.NewLine);
                this.TextUsbUnlock1 = this.TextUsbUnlock1.Replace(@"\n", System.Environment.NewLine);
                this.TextUsbUnlock2 = this.TextUsbUnlock2.Replace(@"\n", System.Environment.NewLine);
            }
            catch (System.Exception)
            {
            }


            // The ini language is applied after args[1], so it wins. For example, args[1]
            // "deutsch" with language=english gives English texts.
            if(this.templanguage.ToLower() == "german")
            {
                this.sprache = "deutsch";
            }
			
            if(this.templanguage.ToLower() == "english")
            {
                this.sprache = "englisch";
            }

            if (this.TextUsbWarning1 == "default")
            {
                this.TextUsbWarning1 = "Warnung";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbWarning1 = "Warning";
                }
            }

            if (this.TextUsbWarning2 == "default")
            {
                this.TextUsbWarning2 = "Ein unbekannter USB-Massenspeicher wurde an diesen Computer angeschlossen. Bitte entfernen Sie das Gerät!";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbWarning2 = "An unknown USB mass storage device was detected on your computer. Please remove the device!";
                }
            }

            if (this.TextUsbUnlock1 == "default")
            {
                this.TextUsbUnlock1 = "Sie haben die Möglichkeit, diesen USB-Massenspeicher temporär freizuschalten." + System.Environment.NewLine + System.Environment.NewLine + "Hinweis: Die Freischaltung wird protokolliert.\r\rSoll der Massenspeicher jetzt freigeschaltet werden?";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbUnlock1 = "You are allowed to enable this USB mass storage device temporarily." + System.Environment.NewLine + System.Environment.NewLine + "Note: This operation will be logged.\r\rWould you like to enable this mass storage device now?";
                }
            }

            if (this.TextUsbUnlock2 == "default")
            {
                this.TextUsbUnlock2 = "Das Gerät wurde freigeschaltet. Möglicherweise muss es einmal vom Computer entfernt und neu eingesteckt werden.";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbUnlock2 = "Device was enabled. It may be necessary to unplug and reconnect it.";
                }
            }

            if (this.TextUsbUnlockLink == "default")
            {
                this.TextUsbUnlockLink = "Freischalten";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbUnlockLink = "Unlock";
                }
            }

            if (this.TextUsbConfirmButton == "default")
            {
                this.TextUsbConfirmButton = "Bestätigen";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbConfirmButton = "Confirm";
                }
            }

            // The built-in link text is empty in both languages, so the more-info link shows no
            // text unless the ini supplies one.
            if (this.TextUsbLink == "default")
            {
                this.TextUsbLink = "";

                if (this.sprache != "deutsch")
                {
                    this.TextUsbLink = "";
                }
            }


            try
            {
                // Only the first line of the file is used as the device id. If the file is missing
                // or empty, the exception is swallowed and the box keeps "<unknown>".
                string[] lines = System.IO.File.ReadAllLines(@"c:\users\" + this.username + @"\AppData\Local\Temp\USBSecure-ForbiddenDevice.txt");
                this.textBoxVidPid.Text = lines[0];
            }
            catch (System.Exception)
            {
            }


            // get vendor name from vendors.txt
            if (this.textBoxVidPid.Text != "<unknown>")
            {
                // Shows "vendor" or "vendor | device" from vendors.txt, or an empty string if
                // nothing matches.
                this.textBoxVendor.Text = this.GetVendorFromVid(this.textBoxVidPid.Text);
            }


            this.labelWarning.Text = this.TextUsbWarning1;
            LabelAnzeige.Text = this.TextUsbWarning2;
            this.linkLabelMoreInfo.Text = this.TextUsbLink;

            if (this.sprache == "deutsch")
            {
                this.linkLabelUnlock.Text = this.TextUsbUnlockLink;
                this.ButtonConfirm.Text = this.TextUsbConfirmButton;
                this.Text = "USB-Massenspeicher";
                return;
            }
            else
            {
                this.linkLabelUnlock.Text = this.TextUsbUnlockLink;
                this.ButtonConfirm.Text = this.TextUsbConfirmButton;
                this.Text = "USB Device";
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void ButtonConfirm_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void LabelAnzeige_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs only when the link is visible, that is in poweruser mode. It asks for confirmation
        /// with TextUsbUnlock1, and on Yes moves the forbidden-device file over
        /// USBSecure-AdditionalDevices.cfg (move /Y overwrites) through a hidden cmd.exe.
        /// </summary>
        private void linkLabelUnlock_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ask user request
            DialogResult dialogResult = MessageBox.Show(this.TextUsbUnlock1, "USBSecure", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                // unlock


                // delete VID_PID from forbidden device list and generate valid list for additional devices
                try
                {
                    string USERNAME = System.Environment.GetEnvironmentVariable("USERNAME");
                    string mydir = @"c:\users\" + USERNAME + @"\AppData\Local\Temp";

                    // open cmd.exe hidden
                    System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();

                    procStartInfo.FileName = "cmd.exe";
                    // Both paths are wrapped in quotes so user names with spaces still form single
                    // arguments to move.
                    procStartInfo.Arguments = "/c move /Y \"" + mydir + @"\USBSecure-ForbiddenDevice.txt"" """ + mydir + @"\USBSecure-AdditionalDevices.cfg""";
                    procStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    procStartInfo.CreateNoWindow = true;

                    // Process.Start returns without waiting for cmd to finish; the one-second
                    // pause below comes before the confirmation text is shown.
                    System.Diagnostics.Process.Start(procStartInfo);



                }
                catch (System.Exception)
                {
                    if (this.sprache == "deutsch")
                    {
                        MessageBox.Show("Die Freischaltung hat nicht funktioniert.");
                    }

                    if (this.sprache != "deutsch")
                    {
                        MessageBox.Show("Unlock process not successful.");
                    }

                    // Application.Exit does not leave this method, so execution continues to the
                    // pause and the confirmation message.
                    Application.Exit();
                }

                // some delay
                System.Threading.Thread.Sleep(1000);


                // show user confirmation
                MessageBox.Show(this.TextUsbUnlock2, "USBSecure");


                // some delay
                System.Threading.Thread.Sleep(1000);


                Application.Exit();
            }
        }

        /// <summary>
        /// Returns the trimmed text after the first '='. For example, "TextUsbWarning1 = Achtung"
        /// gives "Achtung". A line without '=' gives "", and a value that itself contains '=' is
        /// kept whole after the first one.
        /// </summary>
        private string GetText(string text1)
        {
            string erg = "";

            try
            {
                int posg = text1.IndexOf("=");
                if (posg > -1)
                {
                    erg = text1.Substring(posg + 1).Trim();
                }
            }
            catch (System.Exception)
            {
            }


            return erg;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up a vendor name and, if possible, a device name for a device id. Ids shorter than
        /// 17 characters give "". VID and PID are the four characters after "vid_" and "pid_" (any
        /// case); if either is absent, its value stays empty.
        /// </summary>
        private string GetVendorFromVid(string MyVidPid)
        {
            string manufacturer = "";
            string zeile = "";

            if(MyVidPid.Length < 17)
            {
                return "";
            }

            bool found = false;

            // looking for: VID and optionally: VID_PID

            // extract VID from MyVidPid
            int posV = MyVidPid.ToLower().IndexOf("vid_");
            string MyVid = "";
            if(posV > -1)
            {
                MyVid = MyVidPid.Substring(posV + 4, 4);
            }
            

            // extract PID from MyVidPid
            int posP = MyVidPid.ToLower().IndexOf("pid_");
            string MyPid = "";
            if (posP > -1)
            {
                MyPid = MyVidPid.Substring(posP + 4, 4);
            }


            // get vendors.txt in program directory
            try
            {
                // vendors.txt is read from the program directory itself, not its parent. A read
                // error is shown to the user in a message box, and whatever was found so far is
                // returned.
                System.IO.StreamReader reader = new System.IO.StreamReader(this.owndir + "\\vendors.txt", System.Text.Encoding.Default);


                // line format 1: "0ea0  Wilink GmbH"       --> manufacturer
                // line format 2: "	1150  USB Flash Disk" --> device

                while (reader.Peek() != -1)
                {
                    zeile = reader.ReadLine();

                    // examine manufacturer lines
                    if (found == false)
                    {
                        // too short?
                        if(zeile.Length < 7)
                        {
                            // Lines shorter than 7 characters cannot hold a 4-digit id, two spaces
                            // and a name, so they are skipped while searching for the vendor.
                            continue;
                        }

                        // is manufacturer line?
                        if (zeile.Substring(0, 4).ToLower() == MyVid.ToLower())
                        {
                            // manufacturer found
                            manufacturer = zeile.Substring(6);
                            // After the vendor line is found, only the tab-indented lines that
                            // directly follow belong to it; the first non-tab line longer than 6
                            // characters ends the search with the vendor name alone.
                            found = true;

                            continue;
                        }
                    }
                    


                    // now the following lines may contain device data - examine device lines
                    if (found == true)
                    {
                        // is TAB+DeviceId line?
                        if (zeile.Length > 6)
                        {
                            // is device line?
                            if (zeile.Substring(0, 1) != "\t")
                            {
                                // no TAB -> no device entry -> no longer relevant
                                break;
                            }
                            else
                            {
                                // is the PID of the device we searched?
                                if (zeile.Substring(1, 4).ToLower() == MyPid.ToLower())
                                {
                                    // The PID is at characters 1 to 4 after the tab, and the name
                                    // starts at index 7. With the sample lines above, VID 0ea0 and
                                    // PID 1150 give "Wilink GmbH | USB Flash Disk".
                                    manufacturer = manufacturer + " | " + zeile.Substring(7);
                                    break;
                                }
                            }
                        }
                    }
                }

                reader.Close();
            }
            catch (System.Exception myError)
            {
                // Let the user know what went wrong.
                MessageBox.Show(myError.Message);
            }

            return manufacturer;
        }

        private void linkLabelMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Drops topmost so the window opened for the link is not kept behind this one.
            this.TopMost = false;

            System.Diagnostics.Process.Start(this.UsbLink);
        }
    }
}

/*
 * tests the warning window of lgUsbStoreInfo.exe in two ways: some build Form1 directly in the
 * test process and read its controls by name, others start the built program under mono and drive
 * its window with xdotool. The in-process tests feed the form through a USBSecure.ini written next
 * to the program folder and a device file under a fake user temp folder, and each test removes the
 * files it creates. The process tests check the exit code and the files the program leaves behind.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DisableKeyboard;
using Xunit;

namespace lgUsbStoreInfo.Tests
{
    /// <summary>
    /// the tests share files in fixed places and a process-wide USERNAME, so they rely on not
    /// running at the same time as each other
    /// </summary>
    public class FormTests
    {
        // the folder of the built program, as the tests run it
        static readonly string ProgDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

        /// <summary>
        /// searches only the form's direct child controls by name; a missing name gives null here
        /// and the test then fails with a NullReferenceException
        /// </summary>
        static string Shown(Form1 form, string control)
        {
            return form.Controls[control].Text;
        }

        // the program reads USBSecure.ini from the folder above its own; the build puts the shipped one there
        static Form1 WithIni(string ini, params string[] args)
        {
            string path = Path.Combine(ProgDir, "..", "USBSecure.ini");
            // the ini exists only while the constructor runs, so a test sees only what Form1 reads
            // during construction
            File.WriteAllText(path, ini);
            try
            {
                return new Form1(args);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // the blocked device's id, where Mono (MONO_IOMAP=all) finds c:\users\%USERNAME%\AppData\Local\Temp
        static string TempDir(string workDir)
        {
            // this sets USERNAME for the whole test process, and programs launched later by Start
            // inherit it because they are started without the shell
            Environment.SetEnvironmentVariable("USERNAME", "lgtest");
            // CreateDirectory also succeeds when the folder already exists, so the tests can reuse
            // one folder
            return Directory.CreateDirectory(Path.Combine(workDir, "c:", "users", "lgtest", "AppData", "Local", "Temp")).FullName;
        }

        static bool AppearsSoon(string file)
        {
            // polls every 100 ms for about ten seconds in total, then checks a last time so a late
            // file still counts
            for (int i = 0; i < 100 && !File.Exists(file); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return File.Exists(file);
        }

        // starts the built program under Mono, as a user would
        static Process Start(string args, string workDir = null)
        {
            // args goes to mono unquoted and is split at spaces, so each argument must be a single
            // word; only the program path is quoted
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(ProgDir, "lgUsbStoreInfo.exe") + "\" " + args);
            start.UseShellExecute = false;
            start.WorkingDirectory = workDir ?? Environment.CurrentDirectory;
            return Process.Start(start);
        }

        // types keys into the program's window, found by its title, once it takes them
        static void TypeInto(string title, string keys)
        {
            // windowfocus --sync waits until the window has focus, and the extra second gives the
            // form time to take keys
            Xdotool(title, "windowfocus --sync sleep 1 key " + keys);
        }

        // clicks a message box button with the mouse: a Return on Yes would also close the next box
        static void ClickOn(string button)
        {
            // %1 is the first window that the search found, and the click lands 5 pixels in from
            // its top-left corner
            Xdotool(button, "sleep 1 mousemove --window %1 5 5 click 1");
        }

        static void Xdotool(string window, string actions)
        {
            // the name is anchored with ^ and $ so only an exact title matches; timeout ends
            // xdotool after 20 s with a nonzero code, which fails the assert below
            var start = new ProcessStartInfo("timeout", "20 xdotool search --sync --onlyvisible --name \"^" + window + "$\" " + actions);
            start.UseShellExecute = false;
            using (var xdotool = Process.Start(start))
            {
                xdotool.WaitForExit();
                Assert.Equal(0, xdotool.ExitCode);
            }
        }

        [Fact]
        public void WarningWindowSpeaksTheLanguageOfArgumentTwo()
        {
            // the second argument picks the language and the third is the role; these tests always
            // pass "x" first
            var deutsch = new Form1(new[] { "x", "deutsch", "user" });
            Assert.Equal("USB-Massenspeicher", deutsch.Text);
            Assert.Equal("Warnung", Shown(deutsch, "labelWarning"));
            Assert.StartsWith("Ein unbekannter USB-Massenspeicher", Shown(deutsch, "LabelAnzeige"));
            Assert.Equal("Bestätigen", Shown(deutsch, "ButtonConfirm"));

            var englisch = new Form1(new[] { "x", "englisch", "user" });
            Assert.Equal("USB Device", englisch.Text);
            Assert.Equal("Warning", Shown(englisch, "labelWarning"));
            Assert.StartsWith("An unknown USB mass storage device", Shown(englisch, "LabelAnzeige"));
            Assert.Equal("Confirm", Shown(englisch, "ButtonConfirm"));

            // "default" follows the installed UI culture, so the expected text depends on the
            // machine that runs the test
            bool osGerman = CultureInfo.InstalledUICulture.ThreeLetterWindowsLanguageName == "DEU";
            var osDefault = new Form1(new[] { "x", "default", "user" });
            Assert.Equal(osGerman ? "Warnung" : "Warning", Shown(osDefault, "labelWarning"));
        }

        [Fact]
        public void FewerThanThreeArgumentsEndWithExitCodeOne()
        {
            // with only two arguments the program must end by itself, without any window being
            // driven
            using (var program = Start("x deutsch"))
            {
                Assert.True(program.WaitForExit(20000));
                Assert.Equal(1, program.ExitCode);
            }
        }

        [Fact]
        public void ConfirmButtonEndsWithExitCodeZero()
        {
            using (var program = Start("x englisch user"))
            {
                // Return presses the Confirm button, which this test expects to end the program
                // with code 0
                TypeInto("USB Device", "Return");
                Assert.True(program.WaitForExit(20000));
                Assert.Equal(0, program.ExitCode);
            }
        }

        [Fact]
        public void IniTextsAndLanguageOverrideTheBuiltInOnes()
        {
            // the C# "\\n" writes a literal backslash and n into the ini, which the form turns
            // into a line break; Language = german wins over the "englisch" argument
            var form = WithIni("TextUsbWarning2 = Gerät\\nentfernen\nLanguage = german\n", "x", "englisch", "user");
            Assert.Equal("Gerät" + Environment.NewLine + "entfernen", Shown(form, "LabelAnzeige"));
            Assert.Equal("Warnung", Shown(form, "labelWarning"));
            Assert.Equal("Bestätigen", Shown(form, "ButtonConfirm"));
        }

        [Fact]
        public void BlockedDeviceIsNamedFromVendorsTxt()
        {
            string file = Path.Combine(TempDir(Environment.CurrentDirectory), "USBSecure-ForbiddenDevice.txt");
            try
            {
                // only the first line of the file is shown, without its CRLF
                File.WriteAllText(file, "USB\\VID_0781&PID_5567\\4C530001\r\nsecond line\r\n");
                var form = new Form1(new[] { "x", "englisch", "user" });
                Assert.Equal("USB\\VID_0781&PID_5567\\4C530001", Shown(form, "textBoxVidPid"));
                Assert.Equal("SanDisk Corp. | Cruzer Blade", Shown(form, "textBoxVendor"));

                // with a vendor that the test expects to be known but an unknown product, only the
                // vendor name is expected
                File.WriteAllText(file, "USB\\VID_8564&PID_FFFF\\1");
                Assert.Equal("Transcend Information, Inc.", Shown(new Form1(new[] { "x", "englisch", "user" }), "textBoxVendor"));

                // an id that has no PID part gives an empty vendor box
                File.WriteAllText(file, "USB\\VID_0781");
                Assert.Equal("", Shown(new Form1(new[] { "x", "englisch", "user" }), "textBoxVendor"));
            }
            finally
            {
                File.Delete(file);
            }
            // once the file is gone, the id box falls back to <unknown>
            Assert.Equal("<unknown>", Shown(new Form1(new[] { "x", "englisch", "user" }), "textBoxVidPid"));
        }

        [Fact]
        public void MoreInformationLinkOpensUsbLinkAndDropsTopMost()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lgUsbStoreInfo-link")).FullName;
            string link = Path.Combine(dir, "link.sh"), mark = Path.Combine(dir, "opened");
            File.Delete(mark);
            // the script only leaves a mark file, which proves that the link target was run; chmod
            // makes it executable
            File.WriteAllText(link, "#!/bin/sh\ntouch '" + mark + "'\n");
            Process.Start("chmod", "+x " + link).WaitForExit();

            var form = WithIni("TextUsbLink = More\nUsbLink = " + link + "\n", "x", "englisch", "user");
            var moreInfo = (LinkLabel)form.Controls["linkLabelMoreInfo"];
            Assert.Equal("More", moreInfo.Text);
            Assert.True(form.TopMost);
            // invoking the protected OnLinkClicked through reflection raises LinkClicked as a
            // click would, without a visible window
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(moreInfo, new object[] { new LinkLabelLinkClickedEventArgs(moreInfo.Links[0]) });
            Assert.False(form.TopMost);
            // the link target runs in its own process, so the mark is awaited rather than checked
            // at once
            Assert.True(AppearsSoon(mark));
        }

        [Fact]
        public void PowerUserUnlockMovesTheDeviceToTheAdditionalDevices()
        {
            var user = new Form1(new[] { "x", "englisch", "user" });
            // Visible is false for every control while the form is hidden, so the form is shown
            // first to make the check meaningful
            user.Show();
            Assert.False(user.Controls["linkLabelUnlock"].Visible);
            user.Dispose();
            // lets the disposed window's pending messages be handled before the real program
            // starts
            Application.DoEvents();

            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lgUsbStoreInfo-unlock")).FullName;
            string temp = TempDir(work);
            string device = Path.Combine(temp, "USBSecure-ForbiddenDevice.txt"), cfg = Path.Combine(temp, "USBSecure-AdditionalDevices.cfg");
            // a cfg file left from an earlier run would make the wait below pass too early
            File.Delete(cfg);
            File.WriteAllText(device, "USB\\VID_0781&PID_5567\\4C530001");
            // the working directory is work, so the program finds the device file under the temp
            // folder made there
            using (var program = Start("x englisch poweruser", work))
            {
                TypeInto("USB Device", "Tab Return"); // the Unlock link comes after the Confirm button
                ClickOn("Yes");
                Assert.True(AppearsSoon(cfg));
                ClickOn("OK"); // on TextUsbUnlock2
                Assert.True(program.WaitForExit(20000));
            }
            Assert.False(File.Exists(device));
            // the cfg is expected to hold the device id exactly, with no line break after it
            Assert.Equal("USB\\VID_0781&PID_5567\\4C530001", File.ReadAllText(cfg));
        }
    }
}

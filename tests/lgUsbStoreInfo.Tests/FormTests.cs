using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using DisableKeyboard;
using Xunit;

namespace lgUsbStoreInfo.Tests
{
    public class FormTests
    {
        // the folder of the built program, as the tests run it
        static readonly string ProgDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

        static string Shown(Form1 form, string control)
        {
            return form.Controls[control].Text;
        }

        // starts the built program under Mono, as a user would
        static Process Start(string args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(ProgDir, "lgUsbStoreInfo.exe") + "\" " + args);
            start.UseShellExecute = false;
            return Process.Start(start);
        }

        // runs xdotool on the program's window, found by its title
        static void OnWindow(string title, string actions)
        {
            var start = new ProcessStartInfo("timeout", "20 xdotool search --sync --onlyvisible --name \"^" + title + "$\" " + actions);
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
            var deutsch = new Form1(new[] { "x", "deutsch", "user" });
            Assert.Equal("USB-Massenspeicher", deutsch.Text);
            Assert.Equal("Warnung", Shown(deutsch, "labelWarning"));
            Assert.StartsWith("Ein unbekannter USB-Massenspeicher", Shown(deutsch, "LabelAnzeige"));
            Assert.Equal("Bestätigen", Shown(deutsch, "ButtonUnlock"));

            var englisch = new Form1(new[] { "x", "englisch", "user" });
            Assert.Equal("USB Device", englisch.Text);
            Assert.Equal("Warning", Shown(englisch, "labelWarning"));
            Assert.StartsWith("An unknown USB mass storage device", Shown(englisch, "LabelAnzeige"));
            Assert.Equal("Confirm", Shown(englisch, "ButtonUnlock"));

            bool osGerman = CultureInfo.InstalledUICulture.ThreeLetterWindowsLanguageName == "DEU";
            var osDefault = new Form1(new[] { "x", "default", "user" });
            Assert.Equal(osGerman ? "Warnung" : "Warning", Shown(osDefault, "labelWarning"));
        }

        [Fact]
        public void FewerThanThreeArgumentsEndWithExitCodeOne()
        {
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
                OnWindow("USB Device", "windowfocus --sync key Return");
                Assert.True(program.WaitForExit(20000));
                Assert.Equal(0, program.ExitCode);
            }
        }
    }
}

/*
 * Runs the real entry point with an idle handler that reads and closes the About window. It then
 * checks that settings are stored by name and that EncryptDecrypt round-trips.
 */
using System;
using System.Windows.Forms;
using F_RunMate_II.General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace F_RunMate_II.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartShowsTheAboutWindowAndOkClosesIt()
        {
            Form shown = null;
            string info = null, version = null;
            EventHandler idle = null;
            // Application.Run blocks until the window closes, so the checks run in the first Idle
            // event. The handler unhooks itself so it runs once, records the window's texts and
            // clicks OK, which must close the window and end Run.
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                shown = Application.OpenForms[0];
                info = shown.Controls["txtInfo"].Text;
                version = shown.Controls["lblVersion"].Text;
                ((Button)shown.Controls["btnOK"]).PerformClick();
            };
            Application.Idle += idle;
            // The assembly's entry point is Main, so this starts the program as it would normally
            // start.
            typeof(frmAbout).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal("About Zensalix RunMate", shown.Text);
            Assert.StartsWith("Zensalix RunMate", info);
            Assert.Equal(typeof(frmAbout).Assembly.GetName().Version.ToString(), version);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void SettingIsKeptUnderItsName()
        {
            Common.SaveSetting("TestSetting", "kept");
            Assert.Equal("kept", Common.GetSetting("TestSetting"));
            // An unknown name gives null.
            Assert.Null(Common.GetSetting("NoSuchSetting"));
        }

        [Fact]
        public void EncryptDecryptScramblesAndUnscrambles()
        {
            string scrambled = Common.EncryptDecrypt("secret");
            Assert.NotEqual("secret", scrambled);
            Assert.Equal("secret", Common.EncryptDecrypt(scrambled));
            Assert.Null(Common.EncryptDecrypt(null));
        }
    }
}

/*
 * Checks what Form1 shows by opening it and reading its labels, or by setting its private fields.
 * One test serves an XML list from a local HttpListener and expects the version and date of the
 * matching item. Another runs with nothing listening and expects the not-connected and no-device
 * texts. A third requires RePlugCard to return within thirty seconds while the card stays present.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FirmwareUpdateTool_OnePort.Tests
{
    public class Form1Tests
    {
        // Opens Form1 as Program does and lets its timer show what the form found.
        static Form1 OpenForm()
        {
            Form1 form = new Form1();
            form.Show();
            // Show returns at once, so for one second DoEvents processes the queued window
            // messages on this thread, letting the form's handlers update its labels before they
            // are read.
            DateTime until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return form;
        }

        [Fact]
        public void ShowsTheLatestFirmwareOfTheToolsEntryWhenTheServerAnswers()
        {
            // The matching item comes after an item with a higher version, so picking the first
            // item or the highest version fails the test.
            byte[] ini = Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\"?><softwares>" +
                "<item><software>OtherTool</software><version2>v9.9.9</version2><date2>2000/01/01</date2></item>" +
                "<item><software>WiFiSDFWUpdateTest</software><version2>v1.9.3</version2><date2>2015/06/30</date2></item>" +
                "</softwares>");
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:8765/");
            server.Start();
            // GetContext blocks until a request arrives, so the serving loop runs on its own
            // thread while the test thread opens the form.
            Thread serving = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        if (context.Request.Url.AbsolutePath == "/files/software/ini.xml")
                        {
                            context.Response.OutputStream.Write(ini, 0, ini.Length);
                        }
                        else
                        {
                            context.Response.StatusCode = 404;
                        }
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            });
            serving.IsBackground = true;
            serving.Start();
            try
            {
                using (Form1 form = OpenForm())
                {
                    Assert.Equal("Connected", form.Controls["NetStatusLabel"].Text);
                    Assert.Equal("v1.9.3", form.Controls["ServerVerLabel"].Text);
                    Assert.Equal("2015/06/30", form.Controls["releaseDateLabel"].Text);
                }
            }
            finally
            {
                // Closing the listener makes the blocked GetContext throw, which ends the serving
                // loop.
                server.Close();
            }
        }

        [Fact]
        public void ShowsNotConnectedAndNoDeviceWhenNothingAnswers()
        {
            using (Form1 form = OpenForm())
            {
                Assert.Equal("Not Connected", form.Controls["NetStatusLabel"].Text);
                Assert.Equal("", form.Controls["ServerVerLabel"].Text);
                Assert.Equal("No Device", form.Controls["DevInfoLabel"].Text);
            }
        }

        [Fact]
        public void ReplugGivesUpWaitingWhenTheCardStaysAfterTheDisableTool()
        {
            using (Form1 form = new Form1())
            {
                // The disable tool exits, but the card ("/", always ready) stays, as when disabling is refused.
                typeof(Form1).GetField("toolType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, "true");
                // The device value is read, changed and stored back, so the new path reaches the
                // form whether WiFiSD_Device is a struct or a class.
                FieldInfo card = typeof(Form1).GetField("SD_Card", BindingFlags.NonPublic | BindingFlags.Instance);
                Form1.WiFiSD_Device device = (Form1.WiFiSD_Device)card.GetValue(form);
                device.drivePath = "/";
                card.SetValue(form, device);
                // Join returns false if RePlugCard is still running after 30000 ms, which fails
                // the assert, and the background flag keeps a stuck thread from holding the
                // process open.
                Thread replug = new Thread(() => form.RePlugCard("USB"));
                replug.IsBackground = true;
                replug.Start();
                Assert.True(replug.Join(30000));
            }
        }
    }
}

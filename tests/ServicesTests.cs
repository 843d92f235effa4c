/*
 * Checks services that work across scenes: sounds follow the pause menu's sound toggle, the
 * message box and the not-available notice close as expected, and shop pack titles come from JSON
 * fetched over HTTP. The download test runs a local HttpListener that serves files from
 * stubs/dropbox. It points the game at that listener through the WWW_HOST_MAP environment
 * variable, whose value maps a host name to the local address.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

public class ServicesTests
{

    [Fact]
    public void buttonsGunsAndTheMapMusicSoundOnlyWhileTheyAreOn()
    {
        Fresh.Start();
        // StartDay(1) marks the tutorials as seen and enters a type 1 campaign from the map's
        // first sign, so the fight starts at once.
        Play.StartDay(1);
        Assert.Contains("music music", AudioSource.played);
        // Clearing the recorded sounds before each fight limits the check to what that stretch of
        // play produced.
        AudioSource.played.Clear();
        Play.Fight(2f);
        Assert.Contains("Basic gun", AudioSource.played);
        Assert.True(Host.Click("GamePlay/ui/btnPause"));
        // The sound toggle is the only change between the two fights, so the second fight must
        // record nothing and the sound source stays muted.
        Assert.True(Host.Click("popupPause/btnSound"));
        AudioSource.played.Clear();
        Assert.True(Host.Click("popupPause/btnResume"));
        Play.Fight(2f);
        Assert.Empty(AudioSource.played);
        Assert.True(SoundManager.Instance.audioSound.mute);
    }

    [Fact]
    public void theMessageBoxClosesByItselfAndNotAvailableWaitsForOk()
    {
        Fresh.Start();
        Host.Start("MapScreen");
        Host.Frames(2);
        MessagePopupManager.Instance.showMessage("Success", false);
        Host.Frames(1);
        Assert.Equal("Success", Text("Services/message/text"));
        // After 2.5 seconds the plain message has closed on its own, whereas the ThongBao notice
        // below stays until button1 is clicked.
        Host.Wait(2.5f);
        Assert.Null(Host.Find("Services/message"));
        Assert.True(Host.Click("MapScreen/btnLeaderboard"));
        Host.Frames(1);
        Assert.Equal("Not available yet!", Text("ThongBao/label"));
        Assert.True(Host.Click("ThongBao/button1"));
        Assert.Null(Host.Find("ThongBao"));
    }

    [Fact]
    public void theShopPacksAreDownloadedFromTheServerThatTheSettingNames()
    {
        Fresh.Start();
        string folder = Path.Combine(Host.Root(), "stubs", "dropbox");
        HttpListener server = new HttpListener();
        // Deriving the port from the process id keeps it within 20000 to 39999; for process id
        // 45123 it is 20000 + 5123 = 25123.
        int port = 20000 + Environment.ProcessId % 20000;
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        // Answers each request with the file of the same path, changing SOLDIER to RANGER so the
        // title proves the served copy was used; a missing file gets an empty 404. Stopping the
        // listener makes GetContext throw HttpListenerException, which ends the loop.
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = server.GetContext();
                    string file = Path.Combine(folder, c.Request.Url.AbsolutePath.TrimStart('/'));
                    byte[] body = File.Exists(file) ? System.Text.Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("SOLDIER", "RANGER")) : new byte[0];
                    c.Response.StatusCode = File.Exists(file) ? 200 : 404;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }
            catch (HttpListenerException) { }
        }) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("WWW_HOST_MAP", "data.example=127.0.0.1:" + port);
        try
        {
            Host.Start("MapScreen");
            // Polls for up to 100 frames with 20 ms sleeps, about two seconds, until the download
            // reports loaded.
            for (int i = 0; i < 100 && !GetDataFromDropbox.instance.isLoaded; i++) { Thread.Sleep(20); Host.Frames(1); }
            Assert.True(GetDataFromDropbox.instance.isLoaded);
            Assert.True(Host.Click("MapScreen/btnShop"));
            Host.Frames(2);
            Assert.Equal("RANGER PACK", Text("packPopup/pack1/title"));
        }
        finally
        {
            server.Stop();
        }
        // With the server stopped, a fresh start must not report the data as loaded; the loop only
        // waits while jsonShopPack is still empty.
        try
        {
            Fresh.Start();
            Host.Start("MapScreen");
            for (int i = 0; i < 100 && GetDataFromDropbox.instance.jsonShopPack == ""; i++) { Thread.Sleep(20); Host.Frames(1); }
            Assert.False(GetDataFromDropbox.instance.isLoaded);
        }
        finally
        {
            // The mapping is cleared in finally so that later tests do not reach the stopped port.
            Environment.SetEnvironmentVariable("WWW_HOST_MAP", null);
        }
    }
}

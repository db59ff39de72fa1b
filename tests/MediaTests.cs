/*
 * Drives the game with text commands passed to New and Play, then checks the text they return and
 * the scene objects reached through Find. One test takes a picture on the second patient's play
 * screen and expects a click sound, a short flash and two 1280 by 720 PNG files in the persistent
 * data folder. The other loads the promo icons once with no proxy and once through a loopback
 * proxy run by Serve.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Game;

public class MediaTests
{
    [Fact]
    public void TakePictureFlashesAndSavesTheScreenAsPng()
    {
        New("tap MainMenu/MainPlayButton", "tap char2", "wait 4.2", "tap MainGamePlayPanelForCharacter2(Clone)/TakePicture");
        Assert.Equal("click", Find("SoundManager/Effects").GetComponent<AudioSource>().clip.name);
        Play("wait 0.3");
        Assert.NotNull(Find("MainGamePlayPanelForCharacter2(Clone)/SnapFlash"));
        // Multiline makes ^ and $ work per output line, and \r? allows CRLF endings; each match
        // captures a full path ending in a 4-2-2-6 digit stamp and .png.
        var saved = Regex.Matches(Play("wait 2"), @"^(.*\d{4}-\d\d-\d\d-\d{6}\.png)\r?$", RegexOptions.Multiline);
        Assert.Null(Find("MainGamePlayPanelForCharacter2(Clone)/SnapFlash"));
        Assert.Equal(2, saved.Count);
        foreach (Match file in saved)
        {
            string path = file.Groups[1].Value;
            Assert.Equal(Application.persistentDataPath, Path.GetDirectoryName(path));
            byte[] png = File.ReadAllBytes(path);
            Assert.Equal("PNG", Encoding.ASCII.GetString(png, 1, 3));
            // Per the PNG format, bytes 1 to 3 spell PNG, and the IHDR chunk stores width at bytes
            // 16 to 19 and height at 20 to 23 as big-endian integers.
            Assert.Equal(1280, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
            Assert.Equal(720, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
        }
    }

    [Fact]
    public void PromoIconsAreDownloadedThroughTheProxySetting()
    {
        string offline = New("show MainMenu/MoreApp1");
        Assert.Equal(5, Regex.Matches(offline, "download faild").Count);
        Assert.DoesNotContain("sprite=", offline);

        byte[] icon = new Texture2D(4, 3).EncodeToPNG();
        // Port 0 lets the system pick a free port, and LocalEndpoint then carries that port into
        // the proxy address.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = Task.Run(() => Serve(listener, icon));
        var previous = HttpClient.DefaultProxy;
        try
        {
            HttpClient.DefaultProxy = new WebProxy("http://" + listener.LocalEndpoint);
            string online = New("show MainMenu/MoreApp1");
            Assert.Equal(5, Regex.Matches(online, "download Succes").Count);
            Assert.Contains("MoreApp1 pos=(0, 0, 0) scale=(1, 1, 1) rot=0 sprite=:4x3", online);
        }
        finally
        {
            // Restoring the proxy keeps later tests off this server, and stopping the listener
            // makes the blocked AcceptTcpClient throw, which ends Serve.
            HttpClient.DefaultProxy = previous;
            listener.Stop();
        }
    }

    // A proxy on this machine that answers every request with the icon.
    static void Serve(TcpListener listener, byte[] icon)
    {
        try
        {
            while (true)
            {
                using var client = listener.AcceptTcpClient();
                var stream = client.GetStream();
                var reader = new StreamReader(stream);
                // Reads and discards the request head up to its blank line.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: image/png\r\nContent-Length: {icon.Length}\r\nConnection: close\r\n\r\n");
                stream.Write(head);
                stream.Write(icon);
            }
        }
        catch (SocketException) { }
    }
}

/*
 * Checks small widgets, screenshot and texture helpers, the network check and the PUN demo
 * helpers, each on bare objects after Engine.Reset. Behaviour over time is driven with
 * Engine.Frame and Engine.Run. Results are read from transforms, renderers, cameras and
 * Engine.AllObjects. The network check talks only to a local TcpListener set as the default web
 * proxy, and the Photon parts run against PhotonServerStandIn after its Reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

// J33, the pieces UITests leaves: small widgets, Stan's helpers, the network check, the PUN helpers.
public class WidgetTests
{
    [Fact]
    public void J33_WidgetsToggleSpinBlinkAndFitTheScreen()
    {
        Engine.Reset();
        GameObject target = new GameObject("Target");
        target.SetActive(false);
        OpenMenu menu = new GameObject("Menu").AddComponent<OpenMenu>();
        menu.target = target;
        // Open shows the target and hides the menu's own object.
        menu.Open();
        Assert.True(target.activeSelf);
        Assert.False(menu.gameObject.activeSelf);
        UIcustomeGPviewer viewer = new GameObject("Viewer").AddComponent<UIcustomeGPviewer>();
        viewer.obj = target;
        // Toggle turns the active target off and ToggleChat turns it back on, so both flip the
        // current state.
        viewer.Toggle();
        Assert.False(target.activeSelf);
        ChatToggler toggler = new GameObject("Toggler").AddComponent<ChatToggler>();
        toggler.chat = target;
        toggler.ToggleChat();
        Assert.True(target.activeSelf);

        cusomauorotate pop = new GameObject("Pop").AddComponent<cusomauorotate>();
        pop.transform.localScale = new Vector3(2, 2, 2);
        Engine.Run(1f);
        // In one second the scale shrinks from 2 to between 0.05 and 0.2; since y is the sine of
        // half the angle, a y component near 0.76 means about 99 degrees around y.
        Assert.InRange(pop.transform.localScale.x, 0.05f, 0.2f);
        Assert.InRange(pop.transform.localRotation.y, 0.75f, 0.77f);
        Engine.Run(1.1f);
        // After a further 1.1 seconds the object hides itself; ResetSize shows it again at the
        // scale it had before, 2.
        Assert.False(pop.gameObject.activeSelf);
        pop.ResetSize();
        Assert.True(pop.gameObject.activeSelf);
        Assert.Equal(new Vector3(2, 2, 2), pop.transform.localScale);

        OutlineBlink blink = new GameObject("Outline", typeof(SpriteRenderer)).AddComponent<OutlineBlink>();
        blink.isEnable = true;
        HashSet<Color> seen = new HashSet<Color>();
        for (int i = 0; i < 10; i++)
        {
            Engine.Frame();
            seen.Add(blink.GetComponent<SpriteRenderer>().color);
        }
        // Over ten frames exactly two colours appear, opaque white and fully transparent white,
        // ordered here by falling alpha.
        Assert.Equal(new[] { Color.white, new Color(1, 1, 1, 0) }, seen.OrderBy(c => -c.a));
        blink.isEnable = false;
        Engine.Frame();
        // Turning blinking off leaves the sprite opaque white after one frame.
        Assert.Equal(Color.white, blink.GetComponent<SpriteRenderer>().color);

        Screen.width = 768;
        Screen.height = 1024;
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        new GameObject("Portrait").AddComponent<Portrait>().cam = cam;
        Engine.Frame();
        // The aspect is not the screen ratio: 768/1024 is 0.75 against 0.65 expected here, and
        // 1080/1920 is 0.5625 against 0.56 below.
        Assert.Equal(0.65f, cam.aspect);
        Screen.width = 1080;
        Screen.height = 1920;
        new GameObject("_portrait").AddComponent<_portrait>().cam = cam;
        Engine.Frame();
        Assert.Equal(0.56f, cam.aspect);

        List<float> steps = new List<float>();
        bool done = false;
        // Any live component can host the coroutine, and here it is the toggler.
        toggler.StartCoroutine(TransitionHelper.Transition(0.2f, steps.Add, () => done = true));
        Engine.Run(0.5f);
        Assert.True(done);
        // Steps of 0.25 over 0.2 seconds mean each frame moves the transition 0.05 seconds; 1
        // appears twice, so a final 1 follows the step that reaches it, and then done is set.
        Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f, 1f, 1f }, steps.Select(s => (float)Math.Round(s, 3)));
    }

    [Fact]
    public void J33_StansHelpersShootCountLoadAndName()
    {
        string prefs = Path.GetTempFileName();
        // Only the temporary name is kept, and the file is deleted so the prefs start from
        // nothing.
        File.Delete(prefs);
        string keep = Engine.PrefsPath;
        Engine.PrefsPath = prefs;
        Engine.Reset();
        Assert.Equal(1, SA_IdFactory.NextId);
        Assert.Equal(2, SA_IdFactory.NextId);
        Engine.Reset();
        // The id count goes on across Engine.Reset, from 2 to 3, because it is kept in the prefs
        // file at that path; the file is deleted and the old path restored afterwards.
        Assert.Equal(3, SA_IdFactory.NextId);
        File.Delete(prefs);
        Engine.PrefsPath = keep;
        // RandomString gives eight upper-case letters or digits.
        Assert.Matches("^[A-Z0-9]{8}$", SA_IdFactory.RandomString);

        SA_ScreenShotMaker maker = SA_ScreenShotMaker.Instance;
        Assert.Equal("SA_ScreenShotMaker", maker.name);
        // Instance makes one object named SA_ScreenShotMaker and returns the same one on later
        // calls.
        Assert.Same(maker, SA_ScreenShotMaker.Instance);
        Texture2D shot = null;
        maker.OnScreenshotReady = t => shot = t;
        maker.GetScreenshot();
        // The callback comes one frame after GetScreenshot, with a texture the size of the screen.
        Engine.Frame();
        Assert.Equal(Screen.width, shot.width);
        Assert.Equal(Screen.height, shot.height);
        Sprite sprite = shot.ToSprite();
        Assert.Same(shot, sprite.texture);
        // ToSprite wraps the same texture, with a rect covering all of it.
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), sprite.rect);

        // The trailing slash is trimmed because the paths appended below begin with one.
        string url = GameServer.ServerStandIn.Start().TrimEnd('/');
        List<Texture2D> loaded = new List<Texture2D>();
        WWWTextureLoader loader = WWWTextureLoader.Create();
        loader.OnLoad += loaded.Add;
        loader.LoadTexture(url + GameServer.ServerStandIn.Paths.News);
        Engine.Run(0.2f);
        loader.LoadTexture(url + "/no-such-picture.png");
        Engine.Run(0.2f);
        Assert.Equal(2, loaded.Count);
        Assert.NotNull(loaded[0]);
        // OnLoad fires for each load, with a texture for the news path and null for the missing
        // picture, each after 0.2 seconds.
        Assert.Null(loaded[1]);

        StringWriter xml = new StringWriter();
        new XmlSerializer(typeof(ShotSize)).Serialize(xml, new ShotSize(1920, 1080) { label = "HD" });
        // XmlSerializer writes width, height and label as attributes of the element.
        Assert.Contains("width=\"1920\" height=\"1080\" label=\"HD\"", xml.ToString());
        // ToString gives "(1920,1080)" and GetFileNameBase gives "1920x1080".
        Assert.Equal("(1920,1080) 1920x1080", new ShotSize(1920, 1080) + " " + new ShotSize(1920, 1080).GetFileNameBase());
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        SSHDebug.Log("saved");
        // Console.Out is restored before the assertion, so a failing check does not leave later
        // output captured.
        Console.SetOut(console);
        Assert.Contains("[Screenshot Helper] saved", log.ToString());
    }

    [Fact]
    public void J33_NetworkCheckLoggerPhysicsAndDemo()
    {
        Engine.Reset();
        PhotonServerStandIn.Reset();
        // The check asks for http://google.com: a proxy on 127.0.0.1 plays the web, so nothing leaves the machine.
        TcpListener web = new TcpListener(IPAddress.Loopback, 0);
        web.Start();
        // Each connection's header lines are read up to the blank line that ends them, then the
        // fixed page is sent and the client closed; stopping the listener makes AcceptTcpClient
        // throw, which ends the loop through the empty catch.
        Task.Run(() =>
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = web.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader request = new StreamReader(stream);
                        while (request.ReadLine() != "")
                        {
                        }
                        string page = "<html itemscope itemtype=\"http://schema.org/WebPage\"><head></head></html>";
                        // Content-Length uses page.Length, which equals its byte count because
                        // ASCII gives one byte per character.
                        byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n" + page);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        });
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // The old proxy is kept and put back after the check, so later web requests are not routed
        // to the closed port.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)web.LocalEndpoint).Port);
        NetworkCheck check = new GameObject("NetworkCheck").AddComponent<NetworkCheck>();
        check.buttonStartSolo = new GameObject("Solo").AddComponent<Button>();
        Engine.Frame();
        // One frame after the check starts, the Solo button is expected to be usable.
        Assert.True(check.buttonStartSolo.interactable);
        web.Stop();
        Engine.Run(3.1f);
        WebRequest.DefaultWebProxy = proxy;
        // With the listener stopped, 3.1 seconds later the check has made the Solo button
        // unusable.
        Assert.False(check.buttonStartSolo.interactable);

        new GameObject("Demo").AddComponent<Demo2DJumpAndRun>();
        new GameObject("Logger1").AddComponent<SupportLogger>();
        new GameObject("Logger2").AddComponent<SupportLogger>();
        PhotonNetwork.ConnectUsingSettings("1");
        Engine.Run(0.5f);
        PhotonNetwork.CreateRoom("Demo", new RoomOptions { maxPlayers = 4 }, null);
        Engine.Run(0.5f);
        // Two SupportLogger components still give a single PunSupportLogger object carrying
        // SupportLogging.
        Assert.Single(Engine.AllObjects, o => o.name == "PunSupportLogger" && o.GetComponent<SupportLogging>() != null);
        // The demo puts six Physics Box objects in the room, three at x -4.5 and three at x 4.5.
        Assert.Equal(new[] { -4.5f, -4.5f, -4.5f, 4.5f, 4.5f, 4.5f }, Engine.AllObjects.Where(o => o.name == "Physics Box").Select(o => o.transform.position.x).OrderBy(x => x));

        GameObject mine = new GameObject("Mine", typeof(Rigidbody));
        mine.AddComponent<OnAwakePhysicsSettings>();
        // With ownerId left unset, the Rigidbody stays non-kinematic.
        Assert.False(mine.GetComponent<Rigidbody>().isKinematic);
        GameObject theirs = new GameObject("Theirs", typeof(Rigidbody2D));
        // The object starts inactive so that ownerId 2 is set before Awake, which Unity runs only
        // once the object is activated; the Rigidbody2D then turns kinematic.
        theirs.SetActive(false);
        theirs.AddComponent<OnAwakePhysicsSettings>().photonView.ownerId = 2;
        theirs.SetActive(true);
        Assert.True(theirs.GetComponent<Rigidbody2D>().isKinematic);

        PhotonServerStandIn.CreateRemoteRoom("Other", 4, new Hashtable(), new string[0], "Bob");
        PhotonNetwork.LeaveRoom();
        Engine.Run(0.5f);
        PhotonNetwork.JoinRoom("Other");
        Engine.Run(0.5f);
        Assert.True(PhotonNetwork.inRoom);
        // After moving to the other room, the count of Physics Box objects is still six.
        Assert.Equal(6, Engine.AllObjects.Count(o => o.name == "Physics Box"));
    }
}

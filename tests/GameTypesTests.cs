/*
 * Checks three of the game's helpers on a reset engine. EncryptionHelper must give the same text
 * for the same input and key, a different text for another key, and nothing the friend list's
 * reply format splits on. CameraShake must move the camera and then put it back. Joining a
 * four-player room must start the match only once the join fills the room. The last test launches
 * and signs in through Commands by itself, with its own temporary PlayerPrefs file that it deletes
 * at its end.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

// Rules of the game's own helper types that the friend list (J9), the four-player start (J24) and the
// capture (J32) rest on.
[Collection("Engine")]
public class GameTypesTests
{
    [Fact]
    public void EncryptedFriendNameReadsBackOnlyWithItsKey()
    {
        Engine.Reset();
        EncryptionHelper helper = new GameObject("EncryptionHelper").AddComponent<EncryptionHelper>();
        string sent = helper.EncryptString("usernamegame:Sara", "dbc");

        // The server stores and matches names as sent: the same input gives the same text, which
        // the friend list's "friendN:...(" reply format can carry.
        Assert.Equal(sent, EncryptionHelper.instance.EncryptString("usernamegame:Sara", "dbc"));
        Assert.DoesNotContain("(", sent);
        Assert.DoesNotContain("|", sent);
        // Changing one letter of the key changes the text, and the same key reads it back.
        Assert.NotEqual(sent, helper.EncryptString("usernamegame:Sara", "abc"));
        Assert.Equal("usernamegame:Sara", helper.DecryptString(sent, "dbc"));
    }

    [Fact]
    public void CameraShakeMovesTheCameraThenPutsItBack()
    {
        Engine.Reset();
        GameObject cam = new GameObject("Main Camera");
        cam.transform.localPosition = new Vector3(0f, 0f, -10f);
        cam.AddComponent<CameraShake>();
        // A frame runs first, so the new component has started before CameraShake._CameraShake is
        // used.
        Engine.Frame();

        CameraShake._CameraShake.DoShake();
        Engine.Run(0.2f);
        Assert.NotEqual(new Vector3(0f, 0f, -10f), cam.transform.localPosition);

        // After 0.7 s in all, the shake is over and the camera is back at exactly (0, 0, -10).
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(0f, 0f, -10f), cam.transform.localPosition);
    }

    [Fact]
    public void AFourPlayerRoomStartsTheMatchOnlyWhenTheJoinFillsIt()
    {
        Engine.PrefsPath = Path.GetTempFileName();
        File.Delete(Engine.PrefsPath);
        Launcher.Boot();
        Engine.Run(1f);
        if (Commands.Find("English") != null)
        {
            Commands.Do("click English", TextWriter.Null);
        }
        Commands.Do("click Guest", TextWriter.Null);
        Engine.Run(1.5f);
        Commands.Do("click PlayOnline", TextWriter.Null);
        Engine.Run(3f);
        Hashtable listed = new Hashtable { { "Password", "" }, { "State", "Waiting" } };
        // The remote room has 4 seats, an empty password, the state Waiting and one player, Bob.
        PhotonServerStandIn.CreateRemoteRoom("FourPlayers1", 4, listed, new[] { "Password", "State" }, "Bob");

        Commands.Do("click PlayFourPlayers", TextWriter.Null);
        Engine.Run(2f);
        // The join makes two of four, so the scene stays MainMenu.
        Assert.Equal(2, PhotonNetwork.room.playerCount);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        NetworkGameManager.networkManager.LeaveRoom();
        Engine.Run(0.5f);
        // Two more remote players make three, so the next join fills the room and the scene turns
        // to Game.
        PhotonServerStandIn.AddRemotePlayer("FourPlayers1", "Carl");
        PhotonServerStandIn.AddRemotePlayer("FourPlayers1", "Dan");
        Commands.Do("click PlayFourPlayers", TextWriter.Null);
        Engine.Run(2f);
        Assert.Equal("Game", Application.loadedLevelName);
        File.Delete(Engine.PrefsPath);
    }
}

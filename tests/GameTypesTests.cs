using UnityEngine;
using Xunit;

// Rules of the game's own helper types that the friend list (J9) and the capture (J32) rest on.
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
        Engine.Frame();

        CameraShake._CameraShake.DoShake();
        Engine.Run(0.2f);
        Assert.NotEqual(new Vector3(0f, 0f, -10f), cam.transform.localPosition);

        Engine.Run(0.5f);
        Assert.Equal(new Vector3(0f, 0f, -10f), cam.transform.localPosition);
    }
}

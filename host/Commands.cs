// The host's typed commands: what a player's clicks, typing and waiting do to the running scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ExitGames.Client.Photon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parses one text command at a time and turns it into input on the live scenes: button clicks,
/// toggle flips, text entry, dropdown and scrollbar choices, key presses, waits, a text dump of
/// every active object, and the actions of simulated other players through PhotonServerStandIn. Do
/// splits off the verb and dispatches it. For commands that changed something (a successful remote,
/// key, click, type or pick), Do then advances game time by Settle so that listeners and callbacks
/// run before the next line. Targets are looked up by name among the active objects of
/// Engine.AllObjects. Remotes keeps the nickname-to-player map that the remote subcommands share.
/// </summary>
public static class Commands
{
    /// <summary>Game time run after each command, so that callbacks land.</summary>
    public static float Settle = 0.2f;

    /// <summary>Runs one command line; returns false for "quit". Prints what went wrong to the output.</summary>
    public static bool Do(string line, System.IO.TextWriter output)
    {
        // Blank lines and lines starting with '#' are skipped and return true without running any
        // game time; the trim also lets indented lines work.
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return true;
        }
        // Only the first space separates verb and rest: "type ChatInput hello there" gives verb
        // "type" and rest "ChatInput hello there", and a lone word such as "show" leaves rest
        // empty.
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
        switch (verb)
        {
            // quit returns false before any settling, which ends the read loop in Program.Main.
            case "quit":
                return false;
            // show and wait return at once instead of breaking, so they add no Settle time and
            // wait runs exactly the given seconds.
            case "show":
                output.Write(Screen());
                return true;
            case "wait":
                // The number is read with the invariant culture, so "0.5" works on any machine
                // while "0,5" throws; the exception reaches the catch in Program.Main, which
                // prints it and goes on.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                return true;
            case "remote":
                // Empty entries are dropped so repeated spaces give no empty words; a failed
                // remote command prints its message and skips settling.
                string remoteError = Remote(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                if (remoteError != null)
                {
                    output.WriteLine(remoteError);
                    return true;
                }
                break;
            case "key":
                // The key name is matched case-insensitively against KeyCode, so "key return"
                // equals "key Return"; an unknown name throws.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                break;
            case "click":
            case "type":
            case "pick":
                string error = Act(verb, rest);
                if (error != null)
                {
                    output.WriteLine(error);
                    return true;
                }
                break;
            default:
                output.WriteLine("unknown command: " + verb + " (click, type, pick, key, wait, show, remote, quit)");
                return true;
        }
        // Reached by key, and by remote, click, type and pick only when they succeeded.
        Engine.Run(Settle);
        return true;
    }

    /// <summary>Other players, who exist here only through the Photon stand-in's hooks, by nickname.</summary>
    public static readonly Dictionary<string, PhotonPlayer> Remotes = new Dictionary<string, PhotonPlayer>();

    /// <summary>
    /// What other players do: "room NAME [PASSWORD]" (a listed room made by "Remote"), "join NICK [ROOM]"
    /// (default: the player's room), "leave NICK", "rpc NICK METHOD ARGS..." (to the NetworkGameManager's
    /// view; arguments read as int, float, bool, else text), "friend NAME [ROOM]" (online, in that room).
    /// </summary>
    static string Remote(string[] words)
    {
        // Every subcommand needs a second word (a room or a nickname), so this one check covers
        // them all.
        if (words.Length < 2)
        {
            return "remote room|join|leave|rpc|friend ...";
        }
        PhotonPlayer player;
        switch (words[0])
        {
            case "room":
                Hashtable props = new Hashtable();
                // With a password the room stores NetworkGameManager.PasswordHash of room name and
                // password; without one the Password property is an empty string.
                props.Add("Password", words.Length > 2 ? NetworkGameManager.PasswordHash(words[1], words[2]) : string.Empty);
                props.Add("State", "Waiting");
                props.Add("GameMode", true);
                props.Add("BoardSize", "True");
                props.Add("SpecialGameType", "True");
                player = PhotonServerStandIn.CreateRemoteRoom(words[1], 4, props, new string[] { "Password", "State", "GameMode", "BoardSize", "SpecialGameType" }, "Remote");
                // The room's creator is registered under the nickname "Remote", the same name
                // passed to CreateRemoteRoom, so "remote leave Remote" or "remote rpc Remote ..."
                // addresses it.
                Joined("Remote", player);
                return null;
            case "join":
                string room = words.Length > 2 ? words[2] : (PhotonNetwork.room == null ? null : PhotonNetwork.room.name);
                player = room == null ? null : PhotonServerStandIn.AddRemotePlayer(room, words[1]);
                // Either no room was known or AddRemotePlayer returned null; both give the same
                // message.
                if (player == null)
                {
                    return "no room to join";
                }
                Joined(words[1], player);
                return null;
            case "leave":
                if (!Remotes.TryGetValue(words[1], out player))
                {
                    return "no remote player " + words[1];
                }
                PhotonServerStandIn.RemoveRemotePlayer(player);
                Remotes.Remove(words[1]);
                return null;
            case "rpc":
                if (words.Length < 3 || !Remotes.TryGetValue(words[1], out player))
                {
                    return "remote rpc NICK METHOD ARGS...";
                }
                // Arguments start at the fourth word: "remote rpc Bob Move 3 1.5 true up" passes 3
                // (int), 1.5f (float), true and "up"; with no arguments the array is empty, and
                // since words split on spaces a text argument cannot contain one.
                object[] args = new object[words.Length - 3];
                for (int i = 0; i < args.Length; i++)
                {
                    args[i] = Argument(words[i + 3]);
                }
                // Every RPC is addressed to the viewID of NetworkGameManager.ScenePhotonView.
                PhotonServerStandIn.DeliverRpc(player, NetworkGameManager.ScenePhotonView.viewID, words[2], args);
                return null;
            case "friend":
                // The room word is optional; without it null is passed as the room.
                PhotonServerStandIn.SetFriendOnline(words[1], true, words.Length > 2 ? words[2] : null);
                return null;
        }
        // An unknown subcommand falls out of the switch to the usage text.
        return "remote room|join|leave|rpc|friend ...";
    }

    /// <summary>A joining client sets its own player properties, as NetworkGameManager does on join.</summary>
    static void Joined(string nick, PhotonPlayer player)
    {
        // Every simulated client gets avatar, token and logo number 1, and its own nickname as
        // ExclusiveID.
        Hashtable props = new Hashtable();
        props.Add("PlayerAvatar", 1);
        props.Add("PlayerToken", 1);
        props.Add("PlayerLogo", 1);
        props.Add("ExclusiveID", nick);
        PhotonServerStandIn.SetRemotePlayerProperties(player, props);
        // The indexer overwrites an earlier entry with the same nickname instead of throwing, so
        // joining twice under one name keeps only the newer player in Remotes.
        Remotes[nick] = player;
    }

    /// <summary>
    /// Tries int first, then float, then bool, so "3" stays an int, "3.0" and "1e3" become floats,
    /// "True" or "false" become bools (bool.TryParse ignores case), and anything else stays text.
    /// </summary>
    static object Argument(string word)
    {
        int whole;
        float number;
        bool flag;
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
        {
            return whole;
        }
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            return number;
        }
        if (bool.TryParse(word, out flag))
        {
            return flag;
        }
        return word;
    }

    static string Act(string verb, string rest)
    {
        // For click the whole rest is the name, so a clicked name may contain spaces; type and
        // pick split at the first space, so their names cannot, while the value may: "type
        // ChatInput hi all" types "hi all".
        string name = rest;
        string argument = string.Empty;
        if (verb != "click")
        {
            int space = rest.IndexOf(' ');
            if (space < 0)
            {
                return verb + " needs NAME and a value";
            }
            name = rest.Substring(0, space);
            argument = rest.Substring(space + 1);
        }
        // The lookup happens before the verb's own work, so a missing object is reported first.
        GameObject target = Find(name);
        if (target == null)
        {
            return "no active object named " + name;
        }
        switch (verb)
        {
            case "click":
                Click(target);
                return null;
            case "type":
                return Type(target, argument);
            default:
                // default is pick, the only verb left after Do's dispatch.
                return Pick(target, argument);
        }
    }

    /// <summary>
    /// The first active object whose name (spaces around it aside: a typed room is named "A "), or whose
    /// path's end ("Panel/Button"), matches.
    /// </summary>
    public static GameObject Find(string name)
    {
        // Objects are tried in Engine.AllObjects order and the first match wins, so a duplicate
        // name resolves to the earlier object; inactive objects, including those under an inactive
        // parent, never match.
        foreach (GameObject go in Engine.AllObjects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            // The path test runs only for names containing '/', and the leading '/' on both sides
            // makes it match whole segments: if PathOf gives "Canvas/Panel/Button", "Panel/Button"
            // matches, while a path "Canvas/MyPanel/Button" would not.
            if (go.name.Trim() == name || (name.Contains("/") && ("/" + SceneKit.PathOf(go)).EndsWith("/" + name)))
            {
                return go;
            }
        }
        return null;
    }

    public static void Click(GameObject target)
    {
        // A Button takes precedence over a Toggle on the same object, and the mouse messages are
        // sent only when neither exists.
        Button button = target.GetComponent<Button>();
        Toggle toggle = target.GetComponent<Toggle>();
        if (button != null)
        {
            // Unity ignores a click on a button that is not interactable.
            if (button.interactable)
            {
                button.onClick.Invoke();
            }
        }
        else if (toggle != null)
        {
            // Assigning isOn fires the toggle's onValueChanged when the value changes, as a real
            // click would.
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            // DontRequireReceiver keeps objects without OnMouseDown or OnMouseUp handlers from
            // raising an error; down is sent before up, as in a real press.
            target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }
    }

    static string Type(GameObject target, string text)
    {
        // A legacy InputField is tried before a TMP_InputField.
        InputField field = target.GetComponent<InputField>();
        TMP_InputField tmpField = target.GetComponent<TMP_InputField>();
        if (field != null)
        {
            // The field keeps the focus, as after typing, so a following "key Return" submits it.
            field.ActivateInputField();
            field.text = text;
            // onEndEdit is invoked by hand so listeners, such as the game scene's ChatInput
            // handler, run as when the player finishes typing.
            field.onEndEdit.Invoke(text);
            return null;
        }
        if (tmpField != null)
        {
            // The TMP field is not activated, so unlike the legacy field it does not keep focus
            // for a following key.
            tmpField.text = text;
            tmpField.onEndEdit.Invoke(text);
            return null;
        }
        return target.name + " takes no text";
    }

    /// <summary>A dropdown's option index (TMP_Dropdown is one too); also a scrollbar's value (0..1) or a toggle (0/1).</summary>
    static string Pick(GameObject target, string value)
    {
        Dropdown dropdown = target.GetComponent<Dropdown>();
        Scrollbar bar = target.GetComponent<Scrollbar>();
        Toggle toggle = target.GetComponent<Toggle>();
        // The value is parsed before the component checks, so a bad number throws even on an
        // object with nothing to pick.
        float number = float.Parse(value, CultureInfo.InvariantCulture);
        if (dropdown != null)
        {
            // The index is truncated toward zero: "2.9" selects option 2.
            dropdown.value = (int)number;
        }
        else if (bar != null)
        {
            bar.value = number;
        }
        else if (toggle != null)
        {
            // Any non-zero value turns the toggle on: "0.5" counts as on.
            toggle.isOn = number != 0;
        }
        else
        {
            return target.name + " has nothing to pick";
        }
        return null;
    }

    /// <summary>The screen: each active object's path with its text and its image's sprite.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject go in Engine.AllObjects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            // Each active object yields one line starting with its path; the parts that follow
            // appear only for the components present, in a fixed order: texts in quotes, sprite
            // names in brackets, toggle state, scrollbar value, token place.
            screen.Append(SceneKit.PathOf(go));
            Text text = go.GetComponent<Text>();
            TMP_Text tmpText = go.GetComponent<TMP_Text>();
            Image image = go.GetComponent<Image>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Toggle toggle = go.GetComponent<Toggle>();
            Scrollbar bar = go.GetComponent<Scrollbar>();
            // A 3D text's or a legacy GUI text's text.
            TextMesh mesh = go.GetComponent<TextMesh>();
            GUIText guiText = go.GetComponent<GUIText>();
            // A TextMesh wins over a GUIText on the same object.
            string otherText = mesh != null ? mesh.text : guiText != null ? guiText.text : null;
            if (text != null)
            {
                // Newlines are escaped as \n so each object stays on a single output line.
                screen.Append("  \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            }
            if (tmpText != null)
            {
                screen.Append("  \"").Append(tmpText.text.Replace("\n", "\\n")).Append('"');
            }
            if (otherText != null)
            {
                screen.Append("  \"").Append(otherText.Replace("\n", "\\n")).Append('"');
            }
            if (image != null && image.sprite != null)
            {
                screen.Append("  [").Append(image.sprite.name).Append(']');
            }
            if (sprite != null && sprite.sprite != null)
            {
                screen.Append("  [").Append(sprite.sprite.name).Append(']');
            }
            if (toggle != null)
            {
                screen.Append(toggle.isOn ? "  (on)" : "  (off)");
            }
            if (bar != null)
            {
                // The invariant culture keeps the decimal point a '.' on any machine.
                screen.Append("  (").Append(bar.value.ToString(CultureInfo.InvariantCulture)).Append(')');
            }
            Token token = go.GetComponent<Token>();
            if (token != null)
            {
                // isFinish is tested first: a finished token shows @home, a free one shows @ with
                // its currentPoint, and any other shows @yard.
                screen.Append(token.isFinish ? "  @home" : token.isFree ? "  @" + token.currentPoint : "  @yard");
            }
            screen.AppendLine();
        }
        return screen.ToString();
    }
}

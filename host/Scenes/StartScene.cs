// Scene 0 "Start": the persistent objects. Scripts that do not keep themselves across loads sit on a kept object.
using UnityEngine;

/// <summary>
/// Builds the persistent objects of the Start scene as seven inactive roots. Each root has its main
/// script, and some have child objects carrying further scripts. The server addresses are set from
/// Launcher.ServerUrl plus each path, then FillEmpty runs over every script with only null strings
/// replaced. Finally the roots are activated in a fixed order. Because the roots are inactive while
/// they are built, no Awake runs until every field set here is already in place.
/// </summary>
public static class StartScene
{
    public static void Build()
    {
        string server = Launcher.ServerUrl;

        GameObject player = SceneKit.Root("PlayerInfo");
        player.AddComponent<PlayerInfo>();
        // Scripts without DontDestroyOnLoad of their own live on kept objects, as one scene object each.
        SceneKit.Add<_FaceBookMain>("_FaceBookMain", player);
        // Its addresses are set before activation, so its Awake sees them.
        RegisterSystem register = SceneKit.Add<RegisterSystem>("RegisterSystem", player);
        register.uri = server + GameServer.ServerStandIn.Paths.Register;
        register.GetEn = server + GameServer.ServerStandIn.Paths.Key;
        SceneKit.Add<VIPManager>("VIPManager", player);
        SceneKit.Add<LanguageManager>("LanguageManager", player);
        SceneKit.Add<PlayerInfoTarget>("PlayerInfoTarget", player);

        GameObject config = SceneKit.Root("Config");
        config.AddComponent<Config>();

        GameObject network = SceneKit.Root("NetworkGameManager");
        network.AddComponent<PhotonView>();
        network.AddComponent<NetworkGameManager>();
        SceneKit.Add<KeysHolder>("KeysHolder", network);

        GameObject ads = SceneKit.Root("ADSManager");
        ads.AddComponent<ADSManager>();

        GameObject php = SceneKit.Root("_Php_DataHandler");
        _Php_DataHandler handler = php.AddComponent<_Php_DataHandler>();
        handler.url_getvalues = server + GameServer.ServerStandIn.Paths.GetData;
        handler.url_Postvalues = server + GameServer.ServerStandIn.Paths.PostData;
        handler.url_friendlist = server + GameServer.ServerStandIn.Paths.Friends;
        handler.url_friendlistPost = server + GameServer.ServerStandIn.Paths.FriendsPost;

        GameObject storage = SceneKit.Root("DataStorgeApi");
        storage.AddComponent<DataStorgeApi>();

        GameObject encryption = SceneKit.Root("EncryptionHelper");
        encryption.AddComponent<EncryptionHelper>();

        // Passing true includes inactive objects, which is needed because every root is still
        // inactive here.
        foreach (GameObject root in new GameObject[] { player, config, network, ads, php, storage, encryption })
        {
            foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true))
            {
                // In strings-only mode no placeholder children are added to the persistent
                // objects.
                SceneKit.FillEmpty(script, true);
            }
        }

        // Woken in this order: PlayerInfo and the language exist before Config.Awake asks for them.
        player.SetActive(true);
        config.SetActive(true);
        network.SetActive(true);
        ads.SetActive(true);
        php.SetActive(true);
        storage.SetActive(true);
        encryption.SetActive(true);
    }
}

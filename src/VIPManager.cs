using UnityEngine;

public class VIPManager : MonoBehaviour
{
    public static VIPManager instance;
    public int Price_Diamond_VIPLevel = 1;
    private void Awake()
    {
        // The first instance wins; later ones run but are not reachable through instance.
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame as level + 1: level 3 costs 4 diamonds.
        Price_Diamond_VIPLevel = PlayerInfo.VIP_Level + 1;
    }
}

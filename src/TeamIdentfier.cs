using UnityEngine;

/// <summary>
/// The match board's team markers, one per seat. setColors shows them, each tinted with the
/// colour of its seat's team, or hides them all.
/// </summary>
public class TeamIdentfier : MonoBehaviour
{
    public SpriteRenderer[] markers;
    public Color teamAColor = Color.red;
    public Color teamBColor = Color.blue;

    public void setColors(bool visible)
    {
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].gameObject.SetActive(visible);
            if (visible)
            {
                markers[i].color = GameManager._gameManager.players[i]._team == Team.teamA ? teamAColor : teamBColor;
            }
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the final ranking that Server.GetPartyFinishedInformation lists.
/// </summary>
public class rank : MonoBehaviour
{
    public Text Name;
    public Text Rank;
    public Text Score;
}

// Stand-in for the NGUI widget UILabel: a text label. Only the members the game's scripts use;
// nothing is drawn, the text is kept for the host to show.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    /// <summary>The text the label shows.</summary>
    public string text = "";

    /// <summary>Width in pixels after which the text wraps (kept only).</summary>
    public int lineWidth;
}

// Stand-in for the NGUI widget UISprite: an image. The scripts only switch it on and off through
// `enabled` (from Behaviour); nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}

// Stand-in for NGUI's UI2DSpriteAnimation (not NGUI's code). Its binding reaches none of its own
// members (only isnil, unbind and what MonoBehaviour has), so the stand-in is the bare behaviour.
using UnityEngine;

public partial class UI2DSpriteAnimation : MonoBehaviour { }

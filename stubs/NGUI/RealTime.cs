// Stand-in for NGUI's RealTime (not NGUI's code): the clock that runs while the game is paused,
// read from the engine's unscaled time.
using UnityEngine;

public partial class RealTime : MonoBehaviour
{
    public static float time { get { return Time.unscaledTime; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

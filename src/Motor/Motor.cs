using UnityEngine;

/// <summary>The base of the game's motors, the behaviours that move their object.</summary>
public class Motor : MonoBehaviour
{
}

/// <summary>A motor for movement along a straight line; scripts only hold it and test it for nil.</summary>
public class LinearMotor : Motor
{
}

using UnityEngine;

/// <summary>Marks an object that the game puts into the scene while it runs, rather than one the scene was made with.</summary>
public class DynamicObj : MonoBehaviour
{
}

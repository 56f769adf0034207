using UnityEngine;

/// <summary>
/// The base of the game's own components.
/// </summary>
public class Script : MonoBehaviour
{
}

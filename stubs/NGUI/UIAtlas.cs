// Stand-in for NGUI (Tasharen's UI kit): the sprite atlas, which the game names only as a field type.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

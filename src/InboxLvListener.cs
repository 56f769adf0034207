/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

internal class InboxLvListener : MonoBehaviour
{
}

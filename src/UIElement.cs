using UnityEngine;

/// <summary>
/// Base of the game's widgets.
/// </summary>
public class UIElement : MonoBehaviour
{
}

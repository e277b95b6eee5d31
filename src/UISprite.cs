/*
 * A widget carrying an engine Color as a read-write property.
 */
using UnityEngine;

public class UISprite : UIElement
{
    public Color Color { get; set; }
}

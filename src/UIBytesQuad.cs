/// <summary>
/// Shows an image from bytes, such as a promoted game's icon.
/// </summary>
public class UIBytesQuad : UIElement
{
}

/// <summary>
/// A widget that holds its text in a public field.
/// </summary>
public class UILabel : UIElement
{
    public string text;
}

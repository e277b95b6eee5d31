/// <summary>
/// What a widget hands with the message it sends, such as a button's click.
/// </summary>
public class UIEvent
{
}

/// <summary>
/// The first screen after boot.
/// </summary>
public class IntroView : UIView
{
}

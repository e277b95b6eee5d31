/// <summary>
/// Once booting finishes, opens the intro view through the shared view manager.
/// </summary>
public class BootNormal : Boot
{
  protected override void BootCompleted()
  {
    UIViewManager.Instance.ShowView<IntroView>();
  }
}

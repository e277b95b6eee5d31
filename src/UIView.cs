using UnityEngine;

/// <summary>
/// A screen or dialog shown by UIViewManager. The view gets its parameters in ViewLoad, then
/// ViewWillAppear and ViewDidAppear as it appears; Close ends it with a result.
/// </summary>
public class UIView : MonoBehaviour
{
    public object ClosingResult { get; private set; }

    public bool IsClosed { get; private set; }

    public void Close(object result)
    {
        ClosingResult = result;
        IsClosed = true;
        Destroy(gameObject);
    }

    protected virtual void ViewLoad(object[] parameters)
    {
    }

    protected virtual void ViewWillAppear()
    {
    }

    protected virtual void ViewDidAppear()
    {
    }

    internal void Appear(object[] parameters)
    {
        ViewLoad(parameters);
        ViewWillAppear();
        ViewDidAppear();
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Shows views; Instance is the one the boot made.
/// </summary>
public class UIViewManager : MonoBehaviour
{
    public static UIViewManager Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The engine makes the view, which then gets the parameters and appears.
    /// </summary>
    public ViewState<T> ShowView<T>(params object[] parameters) where T : UIView
    {
        T view = new GameObject(typeof(T).Name).AddComponent<T>();
        view.Appear(parameters);
        return new ViewState<T>(view);
    }

    public class ViewState<T> where T : UIView
    {
        public ViewState(T view)
        {
            View = view;
        }

        public T View { get; private set; }

        public object ClosingResult
        {
            get { return View.ClosingResult; }
        }

        /// <summary>
        /// Yield it in a fiber to wait until the view is closed.
        /// </summary>
        public IEnumerator WaitForClose()
        {
            while (!View.IsClosed)
            {
                yield return null;
            }
        }
    }
}

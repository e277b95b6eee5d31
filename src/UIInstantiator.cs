using UnityEngine;

/// <summary>
/// Makes one instance of its prefab, on first ask.
/// </summary>
public class UIInstantiator : UIElement
{
    [SerializeField]
    private GameObject prefab;

    private GameObject instance;

    public T GetInstance<T>() where T : Component
    {
        if (instance == null)
        {
            instance = Instantiate(prefab);
        }
        return instance.GetComponent<T>();
    }
}

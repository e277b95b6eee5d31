// Stand-in for the engine's (UnityEngine) object model: Object, GameObject, Component,
// MonoBehaviour, ScriptableObject and TextAsset. The engine is not rebuilt; this holds the members
// the game calls, the behaviour messages (Awake, Start, Update, LateUpdate) that Engine.RunFrame
// sends, and the blank placeholder prefab: a null serialized field of an engine or widget type is
// filled with a blank object when its behaviour is made, since the art is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = original as GameObject;
            if (copy == null)
                throw new NotSupportedException("The stand-in instantiates prefabs (GameObjects) only.");
            return (T)(Object)new GameObject(copy.name) { isPlaceholder = copy.isPlaceholder };
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Behaviours.Where(b => b.gameObject.activeInHierarchy).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool isPlaceholder;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (parent == null || parent.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            FillBlankFields(component);
            Engine.Added(component);
            return component;
        }

        /// <summary>
        /// A blank placeholder prefab has no art and no components: it answers each component asked
        /// for with a blank one.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            T found = components.OfType<T>().FirstOrDefault();
            return found != null || !isPlaceholder ? found : AddComponent<T>();
        }

        public static GameObject Find(string name)
        {
            return Engine.Behaviours.Select(b => b.gameObject).Concat(Engine.Objects)
                .FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method of that name on every behaviour of this object, private ones included,
        /// with the value as its one argument when it takes one. Inactive objects get no message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            foreach (var component in components.ToList())
            {
                MethodInfo method = Engine.FindMethod(component.GetType(), methodName);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        private void FillBlankFields(Component component)
        {
            for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (!serialized || field.GetValue(component) != null)
                        continue;
                    object blank = null;
                    if (field.FieldType == typeof(GameObject))
                        blank = Blank(field.Name);
                    else if (typeof(Component).IsAssignableFrom(field.FieldType))
                        blank = Blank(field.Name).AddComponent(field.FieldType);
                    else if (field.FieldType == typeof(AnimationCurve))
                        blank = new AnimationCurve();
                    if (blank != null)
                        field.SetValue(component, blank);
                }
            }
        }

        private GameObject Blank(string fieldName)
        {
            var blank = new GameObject(fieldName) { isPlaceholder = true, parent = this };
            children.Add(blank);
            Engine.Objects.Add(blank);
            return blank;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }
}

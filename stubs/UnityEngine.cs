// Stand-in for the Unity engine: objects, components and the scene hierarchy, with no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        bool _destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o._destroyed;
        }

        /// <summary>
        /// Only the given object is marked destroyed here, so a destroyed GameObject's components
        /// and children still convert to true. Unity destroys those along with it.
        /// </summary>
        public static void DestroyImmediate(Object o)
        {
            o._destroyed = true;
            if (o is Component component)
            {
                component.gameObject.Components.Remove(component);
            }
            else if (o is GameObject go)
            {
                go.transform.SetParent(null);
            }
        }

        /// <summary>
        /// Components are cloned shallowly with MemberwiseClone, so references they hold into the
        /// original hierarchy still point at the originals. Unity remaps such references to the
        /// clone.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = original.Copy(original.name + "(Clone)");
            copy.transform.SetParent(parent);
            foreach (var component in copy.GetComponentsInChildren<Component>())
            {
                component.Awake();
            }
            return copy;
        }
    }

    public class Component : Object
    {
        [JsonIgnore]
        public GameObject gameObject { get; internal set; }

        [JsonIgnore]
        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        protected internal virtual void Awake()
        {
        }

        internal void CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            owner.Components.Add(copy);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new();
        Transform _parent;

        /// <summary>
        /// Only a direct child with exactly this name is matched. Unity's Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string childName)
        {
            return Children.FirstOrDefault(child => child.gameObject.name == childName);
        }

        public void SetParent(Transform parent)
        {
            _parent?.Children.Remove(this);
            _parent = parent;
            _parent?.Children.Add(this);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            component.Awake();
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Components.OfType<T>()
                .Concat(transform.Children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>()))
                .ToArray();
        }

        internal GameObject Copy(string copyName)
        {
            var copy = new GameObject(copyName);
            foreach (var component in Components)
            {
                component.CopyTo(copy);
            }
            foreach (var child in transform.Children)
            {
                child.gameObject.Copy(child.gameObject.name).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Font : Object
    {
    }

    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0, T1>
    {
        readonly List<Action<T0, T1>> _listeners = new();

        public void AddListener(Action<T0, T1> listener)
        {
            _listeners.Add(listener);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var listener in _listeners)
            {
                listener(arg0, arg1);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public int fontSize { get; set; }
    }
}

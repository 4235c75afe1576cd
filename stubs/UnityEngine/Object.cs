// Stand-in for the Unity engine, which isn't rebuilt here: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The components of type T on the scene's active objects, in creation order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;
        internal bool Destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            Engine.Sync();
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components that RequireComponent names first, as the engine does.
        /// </summary>
        public Component AddComponent(Type type)
        {
            // Only m_Type0 and m_Type1 are read here, while Unity's RequireComponent can also name
            // a third type, which Unity adds as well.
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var required in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (required != null && !Components.Any(required.IsInstanceOfType))
                        AddComponent(required);
                }
            }

            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            Engine.Sync();
            return component;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
        }

        /// <summary>
        /// Calls the named message on every script of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in Components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's components and its descendants', depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.Components.OfType<T>()).ToArray();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool IsOn;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(c => c.Owner == this && c.Root == routine);
        }
    }

    /// <summary>
    /// Positions only: a child keeps its offset from its parent.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        private Vector3 _localPosition;

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
            set { _localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                var worldPosition = position;
                if (_parent != null)
                    _parent._children.Remove(this);
                _parent = value;
                if (_parent != null)
                    _parent._children.Add(this);
                position = worldPosition;
                Engine.Sync();
            }
        }

        /// <summary>
        /// Translation only, unlike Unity, whose matrices also carry rotation and scale;
        /// worldToLocalMatrix is likewise only the inverse translation.
        /// </summary>
        public Matrix4x4 localToWorldMatrix
        {
            get { return Matrix4x4.Translate(position); }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return Matrix4x4.Translate(-position); }
        }

        public IEnumerator GetEnumerator()
        {
            return _children.ToList().GetEnumerator();
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return gameObject;
            foreach (var child in _children.ToList())
                foreach (var descendant in child.Subtree())
                    yield return descendant;
        }
    }
}

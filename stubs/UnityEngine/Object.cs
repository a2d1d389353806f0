// Stand-in for the Unity engine, not the engine itself: the objects, components and behaviours
// that the scripts in src/ use, with only the members they call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Takes the object out of the scene at the end of the current step.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// Adds a copy of the prefab, with its components and their field values, to the scene.
        /// The scripts pass only Quaternion.identity, so the copy starts unturned.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Keeps the object through scene loads; a component stands for its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject obj = target as GameObject ?? ((Component)target).gameObject;
            obj.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform = new Transform();
        public readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// Creates the object in the loaded scene, as the engine does.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Finds an active object of the loaded scene by name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the named coroutine of this script up to its first yield; the frame loop resumes it.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Engine.Routine routine = new Engine.Routine(this, (System.Collections.IEnumerator)method.Invoke(this, null));
            if (routine.MoveOn())
            {
                Engine.routines.Add(routine);
            }
        }
    }
}

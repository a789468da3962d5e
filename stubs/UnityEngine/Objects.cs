// A stand-in for Unity's engine (UnityEngine), written from what the game's scripts call: objects, components, transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        public static Object Instantiate(Object original) {
            // This stub can only clone a GameObject; any other Object throws an
            // InvalidCastException. Unity also clones a single component together with its object.
            Transform t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        // Clones the object with its tag, its components and their public fields, as a prefab is cloned.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject o = (GameObject)original;
            GameObject clone = new GameObject(o.name + "(Clone)") { tag = o.tag, activeSelf = o.activeSelf };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Only the object's own components and their public fields are copied, and no children
            // are cloned. Unity copies the whole hierarchy, including serialized private fields.
            foreach (Component c in o.components.Where(c => !(c is Transform))) {
                Component copy = clone.Add((Component)Activator.CreateInstance(c.GetType()));
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(copy, f.GetValue(c));
            }
            Engine.Wake(clone);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c) {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// This stub only runs Awake when an object is shown. Unity also calls OnEnable on
        /// activation and OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;
    }

    // Children follow their parent's position; rotations stay each object's own in this stand-in.
    public class Transform : Component {
        private Vector3 place;
        private Transform above;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Vector3 position {
            get => place;
            set {
                foreach (Transform c in children) c.position += value - place;
                place = value;
            }
        }

        public Transform parent {
            get => above;
            set {
                above?.children.Remove(this);
                above = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        // Turns about the object's own axes: z first, then x, then y, as Unity's Euler angles do.
        public void Rotate(Vector3 eulers) {
            rotation = rotation * Quaternion.AngleAxis(eulers.y, Vector3.up) * Quaternion.AngleAxis(eulers.x, Vector3.right) * Quaternion.AngleAxis(eulers.z, Vector3.forward);
        }

        // Points forward at the point, keeping the world's up above.
        public void LookAt(Vector3 point) {
            Vector3 d = point - place;
            if (d.magnitude < 1e-5f) return;
            double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.AngleAxis((float)(yaw * 180 / Math.PI), Vector3.up) * Quaternion.AngleAxis((float)(pitch * 180 / Math.PI), Vector3.right);
        }
    }
}

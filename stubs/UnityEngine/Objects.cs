// Stand-in for the Unity engine (not Unity's code): the object model that the game's scripts call,
// written from those calls. Engine.cs holds the host's side: frames, scenes, contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        internal bool destruido;

        public virtual string name { get => nombre; set => nombre = value; }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal Object Copia() => (Object)MemberwiseClone();

        // Takes effect at the end of the frame; null is ignored.
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.porDestruir.Add(obj);
        }

        // Counts scaled time, so it never fires while Time.timeScale is 0.
        public static void Destroy(Object obj, float t)
        {
            if (obj != null) Engine.Programar(t, obj, () => Destroy(obj));
        }

        public static T Instantiate<T>(T original) where T : Object => Engine.Clonar(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clon = Engine.Clonar(original);
            (clon as GameObject ?? ((Component)(Object)clon).gameObject).transform.localPosition = position;
            return clon;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    // Start, Update, OnDisable, OnDestroy (once started) and OnTriggerEnter are called by name, public or private.
    public class MonoBehaviour : Component
    {
        internal bool iniciado;

        public void Invoke(string methodName, float time) => Engine.Programar(time, this, () => Engine.Llamar(this, methodName), methodName);

        public void CancelInvoke(string methodName) => Engine.Cancelar(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            componentes.Add(transform);
            Engine.objetos.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (!value) Engine.AlDesactivar(this);
            activo = value;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => transform.Arbol().SelectMany(g => g.componentes).OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            componentes.Add(c);
            return c;
        }

        // An active object of the loaded scene; prefabs are not in the scene.
        public static GameObject Find(string name) =>
            Engine.objetos.FirstOrDefault(o => o.name == name && Engine.EnEscena(o) && o.activeInHierarchy);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        // The angles of every Rotate, added up.
        public Vector3 localEulerAngles;

        public Transform parent { get; private set; }
        public int childCount => hijos.Count;
        public Transform GetChild(int index) => hijos[index];
        public Transform Find(string n) => hijos.FirstOrDefault(h => h.name == n);

        public void Rotate(float xAngle, float yAngle, float zAngle) => localEulerAngles += new Vector3(xAngle, yAngle, zAngle);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (worldPositionStays) localPosition = Mundo() - (p == null ? new Vector3() : p.Mundo());
            parent?.hijos.Remove(this);
            parent = p;
            p?.hijos.Add(this);
        }

        Vector3 Mundo() => parent == null ? localPosition : parent.Mundo() + localPosition;

        // This object, then its descendants.
        internal IEnumerable<GameObject> Arbol() => new[] { gameObject }.Concat(hijos.ToList().SelectMany(h => h.Arbol()));
    }
}

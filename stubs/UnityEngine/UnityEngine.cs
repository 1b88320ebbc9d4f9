// Remplaçant simple du moteur Unity (hôte du jeu, non servi par un registre) : seulement les membres que les scripts appellent.
// Pas de rendu, de son, de mouvement ni de gravité ; l'hôte (host/) construit les scènes et joue les images.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Détruit à la fin de l'image, comme dans Unity
        public static void Destroy(Object obj) => SceneManager.destroyed.Add(obj);

        // Copie un préfabriqué (tag et composants) dans la scène à cette position
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (var component in original.components) copy.Add((Component)component.MemberwiseClone());
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneManager.objects.Add(this); // Rejoint la scène courante
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake"); // Awake tout de suite, comme Unity
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Les messages (Start, Update, ...) sont des méthodes privées des scripts, appelées par leur nom
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new(1, 1, 1);

        public void Translate(float x, float y, float z) => position = new(position.x + x, position.y + y, position.z + z);
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new();
    }

    public record struct Rect(float x, float y, float width, float height);

    public static class Time
    {
        public static float deltaTime => 0.02f; // Image fixe de 0,02 s
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max); // max exclu
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { LeftArrow, RightArrow, Space }

    public static class Input
    {
        public static HashSet<KeyCode> held = new(); // Touches tenues par l'hôte
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Resources
    {
        public static Dictionary<string, Object> assets = new(); // Rempli par l'hôte
        public static T Load<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name); // À la place du haut-parleur
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity; // Rien ne déplace le corps
        public float drag;
        /// <summary>
        /// This stub sets velocity straight to the force vector. In Unity, AddForce accumulates a
        /// force that the physics step turns into velocity using the body's mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = force;
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness, friction;
    }

    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
        public PhysicsMaterial2D sharedMaterial;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class GUI
    {
        public static string clicked; // Texte du bouton cliqué par l'hôte dans cette image
        public static List<string> labels = new(); // Textes dessinés dans la dernière image
        public static bool Button(Rect position, string text) => text == clicked;
        public static void Label(Rect position, string text) => labels.Add(text);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
        public static void OpenURL(string url) => Console.WriteLine(url); // Pas de navigateur ici
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes; // Scènes données par l'hôte, par index de build
        public static List<GameObject> objects = new();
        public static int activeIndex;
        internal static List<Object> destroyed = new();
        static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        // Tous les objets de la scène partent et la scène demandée est construite
        public static void Load(int sceneBuildIndex)
        {
            objects.Clear();
            destroyed.Clear();
            GUI.labels.Clear();
            pending = -1;
            activeIndex = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }

        // Une image, dans l'ordre de Unity
        public static void Frame()
        {
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // Update is sent even to behaviours whose enabled is false, unlike Unity, which skips
            // Update on disabled scripts.
            behaviours.ForEach(b => b.Send("Update"));

            // Contacts : deux cercles qui se chevauchent
            var bodies = objects.Where(o => o.GetComponent<CircleCollider2D>() != null).ToList();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (Touch(bodies[i], bodies[j]))
                    {
                        // OnCollisionEnter2D is sent on every frame the circles overlap, and to
                        // bodies without a Rigidbody2D. Unity sends it only when a contact begins,
                        // and only when at least one of the two has a Rigidbody2D.
                        Contact(bodies[i], bodies[j]);
                        Contact(bodies[j], bodies[i]);
                    }

            GUI.labels.Clear();
            behaviours.ForEach(b => b.Send("OnGUI"));
            GUI.clicked = null;

            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pending >= 0) Load(pending);
        }

        static float Radius(GameObject o) => o.GetComponent<CircleCollider2D>().radius * Math.Abs(o.transform.localScale.x);

        static bool Touch(GameObject a, GameObject b)
        {
            float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
            float reach = Radius(a) + Radius(b);
            return dx * dx + dy * dy < reach * reach;
        }

        static void Contact(GameObject target, GameObject other)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                behaviour.Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
    }
}

namespace UnityEngine.UIElements
{
    public class VisualElement
    {
        public string name;
        public List<VisualElement> children = new();

        public T Q<T>(string name) where T : VisualElement
        {
            foreach (var child in children)
            {
                var found = child.name == name && child is T match ? match : child.Q<T>(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Button : VisualElement
    {
        public event Action clicked;
        public void Click() => clicked?.Invoke(); // Clic de l'hôte
    }

    public class UIDocument : MonoBehaviour
    {
        public string visualTreeAsset; // Chemin de la vue .uxml
        VisualElement root;

        public VisualElement rootVisualElement => root ??= Build(XElement.Load(visualTreeAsset));

        static VisualElement Build(XElement element)
        {
            var visual = element.Name.LocalName == "Button" ? new Button() : new VisualElement();
            visual.name = (string)element.Attribute("name");
            foreach (var child in element.Elements()) visual.children.Add(Build(child));
            return visual;
        }
    }
}

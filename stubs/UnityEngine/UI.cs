// Stand-in for the Unity engine's UI, events, event system and scene manager. Nothing is drawn:
// the components hold what the game sets, so the host and tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;

        /// <summary>
        /// Does nothing, whereas Unity resizes the image's RectTransform to its sprite's size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float current;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>Setting a new value raises onValueChanged.</summary>
        public float value
        {
            get { return current; }
            // Not clamped, unlike Unity's Slider, which keeps value within minValue and maxValue.
            set
            {
                if (current == value)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Always the same instance and never null, whereas Unity's current is null when the scene
        /// has no EventSystem.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>True for fingers listed in Host.PointersOverUI.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return Host.PointersOverUI.Contains(pointerId);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>Raised once a scene is loaded, so the host can build it.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Destroys every object not marked DontDestroyOnLoad, makes the scene active and raises
        /// sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // The whole switch, sceneLoaded included, happens within this call, whereas Unity
            // finishes LoadScene on the next frame.
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (go.transform.parent == null && !go.dontDestroyOnLoad)
                    go.DestroyTree();
            }
            active = new Scene { name = sceneName };
            if (sceneLoaded != null)
                sceneLoaded(active, LoadSceneMode.Single);
        }
    }
}

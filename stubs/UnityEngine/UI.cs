// Stands in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events) and names
// UnityEngine.Playables: texts, images and buttons keep their state.
// Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            color = ((Graphic)source).color;
        }
    }

    public sealed class Text : Graphic
    {
        public string text = string.Empty;

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            text = ((Text)source).text;
        }
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            sprite = ((Image)source).sprite;
            fillAmount = ((Image)source).fillAmount;
        }
    }

    public sealed class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            Button b = (Button)source;
            interactable = b.interactable;
            // Listeners added with AddListener carry over into the copy here, retargeted onto
            // copied scripts. Unity keeps only persistent listeners through Instantiate, so a
            // copied Button there loses listeners that were added at runtime.
            onClick = new ButtonClickedEvent();
            // A listener on a script of the copied hierarchy calls that script's copy.
            foreach (UnityAction call in b.onClick.listeners)
            {
                if (call.Target is Object target && map.TryGetValue(target, out Object copy))
                {
                    onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), copy, call.Method));
                }
                else
                {
                    onClick.AddListener(call);
                }
            }
        }

        public sealed class ButtonClickedEvent : UnityEvent
        {
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // Each listener's exception is logged, as Unity's event system does.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }
}

// Stand-in for the Unity engine's UI components (UnityEngine.UI), which aren't rebuilt here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class ScrollRect : Behaviour
    {
        public Transform content;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action call)
            {
                _listeners.Add(call);
            }

            public void RemoveListener(Action call)
            {
                _listeners.Remove(call);
            }

            /// <summary>
            /// Calls the listeners added before the call; one may remove itself while it runs.
            /// </summary>
            public void Invoke()
            {
                foreach (var call in _listeners.ToList())
                    call();
            }
        }
    }
}

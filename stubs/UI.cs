// Stand-in for the Unity engine: UnityEvent and the UI's Button and Slider. Not the engine's code.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        private float v;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>From 0 to 1; a different value fires onValueChanged.</summary>
        public float value
        {
            get => v;
            set
            {
                // Always clamps to 0 to 1 in this stub, while Unity's Slider clamps to its
                // minValue and maxValue and can round to whole numbers.
                value = Mathf.Clamp01(value);
                if (value == v) return;
                v = value;
                onValueChanged.Invoke(v);
            }
        }
    }
}

// Stand-in for the Unity engine: the UI components and events that the game's scripts use. They
// hold their values and call their listeners; nothing is drawn. Not Unity's code.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {

    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() {
            foreach (UnityAction call in listeners.ToList()) {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) {
            foreach (UnityAction<T0> call in listeners.ToList()) {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Behaviour {
        public string text = "";
    }

    public class Button : Behaviour {
        public UnityEvent onClick = new UnityEvent();
    }

    public class ToggleGroup : Behaviour {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles() => toggles.Where(t => t.isOn && !t.destroyed);
    }

    public class Toggle : Behaviour {
        ToggleGroup toggleGroup;
        bool on;

        public ToggleGroup group {
            get => toggleGroup;
            set {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }

        // Turning one toggle of a group on turns the others off.
        public bool isOn {
            get => on;
            // allowSwitchOff is never read, so the last toggle that is on in a group can be
            // switched off here; Unity keeps it on when allowSwitchOff is false.
            set {
                if (on == value) {
                    return;
                }
                on = value;
                if (on && toggleGroup != null) {
                    foreach (Toggle other in toggleGroup.toggles.Where(t => t != this).ToList()) {
                        other.isOn = false;
                    }
                }
            }
        }
    }

    public class InputField : Behaviour {
        public class SubmitEvent : UnityEvent<string> { }

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
        public bool isFocused { get; private set; }

        public void ActivateInputField() => isFocused = true;
    }
}

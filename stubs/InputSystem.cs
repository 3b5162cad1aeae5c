// Stand-in for Unity's Input System (UnityEngine.InputSystem): actions bound to one control path each, and one device
// call, InputSystem.Set, that changes a control's value and takes every enabled action bound to it through its phases.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Started,
        Performed,
        Canceled
    }

    public static class InputSystem
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();

        /// <summary>
        /// Plays a device whose control at the path changes to the value.
        /// </summary>
        public static void Set<T>(string path, T value) where T : struct
        {
            foreach (InputAction action in enabledActions.ToArray())
            {
                if (action.binding == path)
                {
                    action.Change(value, value.Equals(default(T)));
                }
            }
        }
    }

    public class InputAction
    {
        internal readonly string binding;
        private bool inProgress;

        /// <summary>
        /// An action bound to one control path.
        /// </summary>
        public InputAction(string name = null, string binding = null)
        {
            this.binding = binding;
        }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public void Enable()
        {
            if (!InputSystem.enabledActions.Contains(this))
            {
                InputSystem.enabledActions.Add(this);
            }
        }

        /// <summary>
        /// The first value that isn't zero starts the action and performs it; each later change performs it again; back
        /// to zero cancels it.
        /// </summary>
        internal void Change(object value, bool zero)
        {
            if (!zero)
            {
                if (!inProgress)
                {
                    inProgress = true;
                    started?.Invoke(new CallbackContext(InputActionPhase.Started, value));
                }
                performed?.Invoke(new CallbackContext(InputActionPhase.Performed, value));
            }
            else if (inProgress)
            {
                inProgress = false;
                canceled?.Invoke(new CallbackContext(InputActionPhase.Canceled, value));
            }
        }

        public struct CallbackContext
        {
            private readonly InputActionPhase phase;
            private readonly object value;

            internal CallbackContext(InputActionPhase phase, object value)
            {
                this.phase = phase;
                this.value = value;
            }

            public bool started => phase == InputActionPhase.Started;
            public bool performed => phase == InputActionPhase.Performed;
            public bool canceled => phase == InputActionPhase.Canceled;

            public T ReadValue<T>() where T : struct
            {
                return (T)value;
            }
        }
    }

    public struct InputActionProperty
    {
        public InputActionProperty(InputAction action)
        {
            this.action = action;
        }

        public InputAction action { get; }
    }
}

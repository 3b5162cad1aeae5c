// Stand-in for Unity's UI components (UnityEngine.UI), its event system's pointer handlers (UnityEngine.EventSystems)
// and UnityEvent (UnityEngine.Events): the types this project names and the members it calls.
namespace UnityEngine.UI
{
    public class Image : Component
    {
    }

    public class RectMask2D : Component
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        private UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call)
        {
            listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            listeners?.Invoke(arg0);
        }
    }
}

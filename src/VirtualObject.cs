using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

/// <summary>
/// Virtual Object is the base of every virtual control: it holds the control's action, the knob's direction and state,
/// moves the knob on its <c>RectTransform</c> and reports state changes to the listeners that the game wires up.
/// </summary>
public class VirtualObject : MonoBehaviour
{
    #region Variables

    [SerializeField]
    protected InputAction action;
    [SerializeField]
    protected UnityEvent<bool> stateChanged = new UnityEvent<bool>();
    /// <summary>
    /// The knob's last unit direction.
    /// </summary>
    protected Vector2 direction;

    public bool IsPressed { get; protected set; }
    protected RectTransform rectTransform => transform as RectTransform;
    protected Vector2 anchoredPosition => rectTransform.anchoredPosition;

    #endregion
    #region Methods

    protected bool HasDirectionChanged(Vector2 normalizedDirection)
    {
        return normalizedDirection != direction;
    }

    /// <summary>
    /// Places the knob; a knob off its rest at (0, 0) marks the control pressed.
    /// </summary>
    protected void MoveObject(Vector2 position)
    {
        rectTransform.anchoredPosition = position;
        IsPressed = position != new Vector2();
    }

    protected void MoveObject(float x, float y)
    {
        MoveObject(new Vector2(x, y));
    }

    /// <summary>
    /// Puts the knob back to rest and clears its direction.
    /// </summary>
    protected void ResetObject()
    {
        MoveObject(new Vector2());
        direction = new Vector2();
    }

    protected void OnStateChanged(bool state)
    {
        stateChanged.Invoke(state);
    }

    #endregion
}

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.InputSystem;

/// <summary>
/// An enumeration of types of Joysticks.
/// </summary>
public enum VirtualJoystickType
{
    /// <summary>
    /// Fixed - The center of the Joystick is fixed.
    /// </summary>
    Fixed = 0,
    /// <summary>
    /// Floating - The center of the Joystick is floating it's position is starting in click place.
    /// </summary>
    Floating = 1
}
/// <summary>
/// Virtual Joystick is the profile that describes the properties of some additional options that may be used by the user.
/// Uses <c>RectMask2D</c> to limit (or not) the range of buttons movement.
/// Two types of joysticks are available, <c>Fixed</c> and <c>Floating</c>. You can read full descriptions parameters in <c>VirtualJoystickType</c>.
/// </summary>
[RequireComponent(typeof(RectMask2D))]
public class VirtualJoystick : VirtualObject, IPointerDownHandler, IPointerUpHandler
{
    #region Variables

    [SerializeField]
    protected float range = 2f;
    [SerializeField]
    protected bool clampMovement = true;
    [SerializeField]
    protected VirtualJoystickType type = VirtualJoystickType.Fixed;
    [SerializeField]
    protected InputActionProperty inputProperty;
    private Action<InputAction.CallbackContext> onPerformed;

    #endregion
    #region Events

    public void OnPointerDown(PointerEventData eventData)
    {
        // The press handler stays on the action until the release removes it.
        if (type.Equals(VirtualJoystickType.Fixed))
        {
            inputProperty.action.performed += onPerformed = ctx => OnChanged(ctx.ReadValue<Vector2>());
        }
        else if (type.Equals(VirtualJoystickType.Floating))
        {
            // Floating input is measured relative to the current anchored position of this rect.
            inputProperty.action.performed += onPerformed = ctx => OnChanged(ctx.ReadValue<Vector2>() - anchoredPosition);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The release removes the press handler and resets at once.
        inputProperty.action.performed -= onPerformed;
        ResetObject();
    }

    #endregion
    #region Additional Methods

    private void OnChanged(Vector2 converted)
    {
        if (!HasDirectionChanged(converted.normalized))
        {
            return;
        }
        direction = converted.normalized;
        // The four branches cover every combination of clamp setting and joystick type.
        if ((!clampMovement) && (type.Equals(VirtualJoystickType.Fixed)))
        {
            // Unclamped movement puts the knob at exactly range in the unit direction; input
            // magnitude is dropped.
            MoveObject(direction * range);
        }
        else if ((clampMovement) && (type.Equals(VirtualJoystickType.Fixed)))
        {
            // The clamp is applied to each axis separately, so a diagonal input can reach range *
            // √2 away; for example (5, 5) with range 2 ends at (2, 2).
            MoveObject(Mathf.Clamp(converted.x, -range, range), Mathf.Clamp(converted.y, -range, range));
        }
        else if ((!clampMovement) && (type.Equals(VirtualJoystickType.Floating)))
        {
            // For floating sticks the offset is added back onto the rect's anchored position.
            MoveObject(direction * range + anchoredPosition);
        }
        else if ((clampMovement) && (type.Equals(VirtualJoystickType.Floating)))
        {
            MoveObject(Mathf.Clamp(converted.x, -range, range) + rectTransform.anchoredPosition.x, Mathf.Clamp(converted.y, -range, range) + rectTransform.anchoredPosition.y);
        }

    }

    #endregion
}

using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.InputSystem;

/// <summary>
/// An enumeration of both directions in the plane where the Virtual DPad is located.
/// </summary>
public enum VirtualDPadDirection
{
    /// <summary>
    /// Both - Use the Virtual DPad in two directions at the same time.
    /// </summary>
    Both = 0,
    /// <summary>
    /// Horizontal - Use the Virtual DPad only in the X axis of two coordinate system.
    /// </summary>
    Horizontal = 1,
    /// <summary>
    /// Vertical - Use the Virtual DPad only in the Y axis of two coordinate system.
    /// </summary>
    Vertical = 2
}
/// <summary>
/// Virtual DPad (some may argue that it is a <c>joystick</c>) is the profile
/// that describes the properties of some additional options that may be used by the user.
/// Uses <c>RectMask2D</c> to limit (or not) the range of buttons movement.
/// </summary>
[RequireComponent(typeof(RectMask2D))]
public class VirtualDPad : VirtualObject, IPointerDownHandler, IPointerUpHandler
{
    #region Variables

    /// <summary>
    /// Range is the largest offset of the knob from its anchor; with range 2 a full push places it
    /// 2 units out.
    /// </summary>
    [SerializeField]
    protected float range = 2f;
    [SerializeField]
    protected VirtualDPadDirection dPadDirection = VirtualDPadDirection.Both;
    [SerializeField]
    protected bool clampMovement = true;
    private Action<InputAction.CallbackContext> onPerformed;
    #endregion
    #region Events

    public void OnPointerDown(PointerEventData eventData)
    {
        // The press handler stays on the action until the release removes it.
        if (dPadDirection.Equals(VirtualDPadDirection.Both))
        {
            action.performed += onPerformed = ctx => { CalculateBothUsagePad(ctx.ReadValue<Vector2>()); OnStateChanged(IsPressed); };
        }
        else if (dPadDirection.Equals(VirtualDPadDirection.Horizontal))
        {
            action.performed += onPerformed = ctx => { CalculateUsageInOneDirection(ctx.ReadValue<Vector2>()); OnStateChanged(IsPressed); };
        }
        else if (dPadDirection.Equals(VirtualDPadDirection.Vertical))
        {
            action.performed += onPerformed = ctx => { CalculateUsageInOneDirection(ctx.ReadValue<Vector2>()); OnStateChanged(IsPressed); };
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The release removes the press handler and resets at once.
        action.performed -= onPerformed;
        ResetObject();
    }

    #endregion
    #region Additional Methods

    private void CalculateBothUsagePad(Vector2 converted)
    {
        // Leaves the knob unmoved when the normalized direction is the same as before, which also
        // skips repeated identical input.
        if (HasDirectionChanged(converted.normalized))
        {
            direction = converted.normalized;
        }
        else
        {
            return;
        }
        // Direction is unit length, so the knob always sits exactly range away from the anchor,
        // whatever the input magnitude.
        MoveObject(direction * range);
    }

    private void CalculateUsageInOneDirection(Vector2 converted)
    {
        if (HasDirectionChanged(converted.normalized))
        {
            direction = converted.normalized;
        }
        else
        {
            return;
        }
        switch (dPadDirection)
        {
            case VirtualDPadDirection.Horizontal:
                // The perpendicular axis keeps its current anchored position, so the knob moves
                // along one axis only.
                if (!clampMovement)
                {
                    // The unclamped path scales by range; for example direction x 1 with range 2
                    // gives an offset of 2.
                    MoveObject(direction.x * range, anchoredPosition.y);
                }
                else
                {
                    // The clamped path limits the input to range; for example input x 4 with range 2
                    // gives an offset of 2.
                    MoveObject(Mathf.Clamp(converted.x, -range, range), anchoredPosition.y);
                }
                break;
            case VirtualDPadDirection.Vertical:
                if (!clampMovement)
                {
                    MoveObject(anchoredPosition.x, direction.y * range);
                }
                else
                {
                    MoveObject(anchoredPosition.x, Mathf.Clamp(converted.y, -range, range));
                }
                break;
        }
    }

    #endregion
}

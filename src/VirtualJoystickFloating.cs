using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

/// <summary>
/// Virtual Joystick is the profile that describes the properties of some additional options that may be used by the user.
/// Uses <c>RectMask2D</c> to limit (or not) the range of buttons movement.
/// In contrast to the basic <c>VirtualJoystick</c> it depicts the decentralized approach that is closest to the professional one currently used in many games (e.g. Fortnite, League of Legends Wild Rift).
/// If you click the wrong place on the screen, it will appear where you clicked by setting the virtual joystick knob on it.
/// </summary>
public class VirtualJoystickFloating : VirtualJoystick, IPointerDownHandler, IPointerUpHandler
{
    #region Variables

    /// <summary>
    /// Null until the first press; ActionCalculate reads .Value and throws if it runs before a
    /// press has recorded a centre.
    /// </summary>
    private Vector2? centerPostion;

    #endregion
    #region Events

    public new void OnPointerDown(PointerEventData eventData)
    {
        // The subscription is made before the centre is stored, but it only fires on a later
        // performed event.
        inputProperty.action.performed += ActionPerformed;
        // Stores the knob's position at the moment of pressing as the centre for every later
        // offset.
        centerPostion = anchoredPosition;
       
    }

    public new void OnPointerUp(PointerEventData eventData)
    {
        // The release removes the press handler and resets at once, as the fixed joystick does.
        inputProperty.action.performed -= ActionPerformed;
        ResetAll();
    }

    #endregion
    #region Additional Methods

    private void ActionPerformed(InputAction.CallbackContext ctx)
    {
        ActionCalculate(ctx.ReadValue<Vector2>());
    }

    private void ActionCalculate(Vector2 converted)
    {
        if (!HasDirectionChanged(converted.normalized))
        {
            return;
        }
        direction = converted.normalized;

        // Clamped offsets are applied per axis around the stored centre; unclamped ones sit
        // exactly range away from it.
        if ((!clampMovement))
        {
            MoveObject(direction * range + centerPostion.Value);
        }
        else if ((clampMovement))
        {
            MoveObject(Mathf.Clamp(converted.x, -range, range) + centerPostion.Value.x, Mathf.Clamp(converted.y, -range, range) + centerPostion.Value.y);
        }
    }

    private void ResetAll()
    {
        ResetObject();
        // The press handler is gone by now, so no move reads the centre before the next press stores it.
        centerPostion = null;

    }

    #endregion
}

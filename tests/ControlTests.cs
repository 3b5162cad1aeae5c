using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using Xunit;

// The input system stand-in is one static system, so every test lives in this one class and runs in turn.
public class ControlTests
{
    private static readonly PointerEventData pointer = new PointerEventData();

    private static T Control<T>(string actionField, string path, params (string field, object value)[] fields) where T : Component
    {
        T control = new GameObject(typeof(T).Name, typeof(RectTransform), typeof(T)).GetComponent<T>();
        // The action is named after its path, which must be unique per control.
        InputAction action = new InputAction(path, binding: path);
        Inspector.Set(control, actionField, actionField == "action" ? action : new InputActionProperty(action));
        foreach ((string field, object value) in fields)
        {
            Inspector.Set(control, field, value);
        }
        action.Enable();
        return control;
    }

    private static RectTransform Knob(Component control) => (RectTransform)control.transform;

    [Fact]
    public void ButtonIsPressedFromThePressUntilTheRelease()
    {
        VirtualButton button = Control<VirtualButton>("inputProperty", "<Test>/button");
        List<bool> states = new List<bool>();
        UnityEvent<bool> stateChanged = new UnityEvent<bool>();
        stateChanged.AddListener(states.Add);
        Inspector.Set(button, "stateChanged", stateChanged);

        ((IPointerDownHandler)button).OnPointerDown(pointer);
        InputSystem.Set("<Test>/button", 1f);
        Assert.True(button.IsPressed);
        ((IPointerUpHandler)button).OnPointerUp(pointer);
        InputSystem.Set("<Test>/button", 0f);
        Assert.False(button.IsPressed);
        // The control alone does not press the button once the pointer is up; the pointer-down is
        // needed too.
        InputSystem.Set("<Test>/button", 1f);
        Assert.False(button.IsPressed);
        // One event per change of state, none for the press without the pointer.
        Assert.Equal(new[] { true, false }, states);
    }

    [Fact]
    public void DPadPutsTheKnobAtRangeAndResetsOnRelease()
    {
        VirtualDPad dPad = Control<VirtualDPad>("action", "<Test>/pad", ("range", 2f));
        ((IPointerDownHandler)dPad).OnPointerDown(pointer);
        InputSystem.Set("<Test>/pad", new Vector2(0, 5));
        Assert.Equal(new Vector2(0, 2), Knob(dPad).anchoredPosition);
        Assert.True(dPad.IsPressed);

        ((IPointerUpHandler)dPad).OnPointerUp(pointer);
        Assert.False(dPad.IsPressed);
        // After the release, input no longer moves the knob.
        InputSystem.Set("<Test>/pad", new Vector2(1, 0));
        Assert.Equal(new Vector2(), Knob(dPad).anchoredPosition);
    }

    [Theory]
    [InlineData(VirtualDPadDirection.Horizontal, false, 1.6f, 1f)]
    [InlineData(VirtualDPadDirection.Horizontal, true, 2f, 1f)]
    [InlineData(VirtualDPadDirection.Vertical, false, 9f, -1.2f)]
    [InlineData(VirtualDPadDirection.Vertical, true, 9f, -2f)]
    public void DPadInOneDirectionMovesAlongOneAxisOnly(VirtualDPadDirection mode, bool clamp, float x, float y)
    {
        // The path carries mode and clamp so that each row binds its own control on the one static
        // input system.
        VirtualDPad dPad = Control<VirtualDPad>("action", "<Test>/pad" + mode + clamp, ("range", 2f), ("dPadDirection", mode), ("clampMovement", clamp));
        Knob(dPad).anchoredPosition = new Vector2(9, 1);
        ((IPointerDownHandler)dPad).OnPointerDown(pointer);
        InputSystem.Set("<Test>/pad" + mode + clamp, new Vector2(4, -3));
        // Unclamped, (4, -3) is normalized and scaled by range 2 to (1.6, -1.2); clamped, each
        // axis is held to ±2. The axis left out keeps its start value, 9 or 1.
        Assert.Equal(new Vector2(x, y), Knob(dPad).anchoredPosition);
    }

    [Theory]
    [InlineData(VirtualJoystickType.Fixed, true, 5f, 5f, 2f, 2f)]
    [InlineData(VirtualJoystickType.Fixed, false, 0f, 5f, 0f, 2f)]
    [InlineData(VirtualJoystickType.Floating, true, 1f, 2f, 1f, 2f)]
    [InlineData(VirtualJoystickType.Floating, false, 1f, 2f, 1f, 3f)]
    public void JoystickMovesTheKnobAndResetsOnRelease(VirtualJoystickType type, bool clamp, float inputX, float inputY, float x, float y)
    {
        VirtualJoystick joystick = Control<VirtualJoystick>("inputProperty", "<Test>/stick" + type + clamp, ("range", 2f), ("type", type), ("clampMovement", clamp));
        // The start is off the origin so that the reset to zero on release shows.
        Knob(joystick).anchoredPosition = new Vector2(1, 1);
        ((IPointerDownHandler)joystick).OnPointerDown(pointer);
        InputSystem.Set("<Test>/stick" + type + clamp, new Vector2(inputX, inputY));
        // In the fixed rows, clamped input is held to ±2 per axis, and unclamped (0, 5) is scaled
        // down to length 2.
        Assert.Equal(new Vector2(x, y), Knob(joystick).anchoredPosition);

        ((IPointerUpHandler)joystick).OnPointerUp(pointer);
        // Input after the release leaves the knob at zero.
        InputSystem.Set("<Test>/stick" + type + clamp, new Vector2(inputX, inputY));
        Assert.Equal(new Vector2(), Knob(joystick).anchoredPosition);
    }

    [Fact]
    public void FloatingJoystickMovesAroundWhereItWasPressedOnEveryPress()
    {
        VirtualJoystickFloating joystick = Control<VirtualJoystickFloating>("inputProperty", "<Test>/floating", ("range", 2f));
        Knob(joystick).anchoredPosition = new Vector2(3, 3);
        ((IPointerDownHandler)joystick).OnPointerDown(pointer);
        InputSystem.Set("<Test>/floating", new Vector2(0, 5));
        Assert.Equal(new Vector2(3, 5), Knob(joystick).anchoredPosition);
        ((IPointerUpHandler)joystick).OnPointerUp(pointer);
        InputSystem.Set("<Test>/floating", new Vector2());
        // Release returns the knob to zero, not to where it was pressed.
        Assert.Equal(new Vector2(), Knob(joystick).anchoredPosition);

        ((IPointerDownHandler)joystick).OnPointerDown(pointer);
        InputSystem.Set("<Test>/floating", new Vector2(5, 0));
        // The second press starts from zero, and (5, 0) with range 2 gives (2, 0).
        Assert.Equal(new Vector2(2, 0), Knob(joystick).anchoredPosition);
    }

    [Fact]
    public void PlayerActionsExampleStrafesAlongRightAndTurnsOnlyItsYaw()
    {
        GameObject body = new GameObject("Player3D", typeof(Rigidbody), typeof(PlayerActionsExample));
        // The pitch of 10 shows that one update of full right stick turns only the yaw, by 0.60.
        body.transform.eulerAngles = new Vector3(10, 0, 0);
        InputSystem.Set("<Gamepad>/rightStick", new Vector2(1, 0));
        Assert.Equal("(10.00, 0.60, 0.00)", body.transform.eulerAngles.ToString());
        InputSystem.Set("<Gamepad>/rightStick", new Vector2());

        // With a yaw of 90 the body's right points along -z, so full right stick gives a velocity
        // of -10 on z.
        body.transform.eulerAngles = new Vector3(0, 90, 0);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1, 0));
        Vector3 velocity = body.GetComponent<Rigidbody>().velocity;
        // The rotated direction carries float rounding, so this compares to 4 places.
        Assert.Equal(0f, velocity.x, 4);
        Assert.Equal(-10f, velocity.z, 4);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2());
        Assert.Equal(0f, body.GetComponent<Rigidbody>().velocity.x);
    }

    [Fact]
    public void PlayerControllerExampleMovesAtInputTimesForce()
    {
        GameObject body = new GameObject("Player2D", typeof(Rigidbody2D), typeof(PlayerControllerExample));
        // Input (1, -1) with force 3 gives (3, -3), so the input is not normalized.
        Inspector.Set(body.GetComponent<PlayerControllerExample>(), "force", 3f);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1, -1));
        Assert.Equal(new Vector2(3, -3), body.GetComponent<Rigidbody2D>().velocity);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2());
        Assert.Equal(new Vector2(), body.GetComponent<Rigidbody2D>().velocity);
    }
}

// The start: plays Unity's part through the stand-ins in stubs/. It creates GameObjects holding the real components,
// sets their serialized fields as a scene would, sends pointer events through the handler interfaces as the event
// system does, moves the bound controls with the stand-in device and prints what the components do.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

PointerEventData pointer = new PointerEventData();

GameObject body3D = new GameObject("Player3D", typeof(Rigidbody), typeof(PlayerActionsExample));
GameObject body2D = new GameObject("Player2D", typeof(Rigidbody2D), typeof(PlayerControllerExample));
InputSystem.Set("<Gamepad>/rightStick", new Vector2(1, 0));
Console.WriteLine($"3D body rotation, right stick held right: {body3D.transform.eulerAngles}");
// The right stick goes back to rest so that only the left stick acts on the bodies below.
InputSystem.Set("<Gamepad>/rightStick", new Vector2());
InputSystem.Set("<Gamepad>/leftStick", new Vector2(0, 1));
Console.WriteLine($"3D body velocity, left stick held up: {body3D.GetComponent<Rigidbody>().velocity}");
Console.WriteLine($"2D body velocity, left stick held up: {body2D.GetComponent<Rigidbody2D>().velocity}");
InputSystem.Set("<Gamepad>/leftStick", new Vector2());
Console.WriteLine($"After release: 3D body velocity {body3D.GetComponent<Rigidbody>().velocity}, 2D body velocity {body2D.GetComponent<Rigidbody2D>().velocity}");

// VirtualButton takes its action through an InputActionProperty in "inputProperty", so Control
// wraps it.
VirtualButton button = Control<VirtualButton>("inputProperty", new InputAction("Fire", binding: "<Touch>/button"));
UnityEvent<bool> buttonState = new UnityEvent<bool>();
buttonState.AddListener(state => Console.WriteLine($"Button state event: {state}"));
// The listener is attached before the press so that it sees the first change.
Inspector.Set(button, "stateChanged", buttonState);
((IPointerDownHandler)button).OnPointerDown(pointer);
// A press is both the pointer-down event and the bound control's value, as a touch gives both.
InputSystem.Set("<Touch>/button", 1f);
Console.WriteLine($"Button pressed: IsPressed {button.IsPressed}");
((IPointerUpHandler)button).OnPointerUp(pointer);
InputSystem.Set("<Touch>/button", 0f);
Console.WriteLine($"Button released: IsPressed {button.IsPressed}");

// The d-pad's field is named "action" and takes the bare action; range 2 caps the knob, so (0, 5)
// puts it at (0, 2).
VirtualDPad dPad = Control<VirtualDPad>("action", new InputAction("Pad", binding: "<Touch>/pad"), ("range", 2f));
((IPointerDownHandler)dPad).OnPointerDown(pointer);
InputSystem.Set("<Touch>/pad", new Vector2(0, 5));
Console.WriteLine($"D-pad knob, pushed (0, 5) with range 2: {Knob(dPad)}");

// With clampMovement each axis is held to the range, so (5, 5) puts the knob at (2, 2).
VirtualJoystick joystick = Control<VirtualJoystick>("inputProperty", new InputAction("Stick", binding: "<Touch>/stick"), ("range", 2f), ("type", VirtualJoystickType.Fixed), ("clampMovement", true));
((IPointerDownHandler)joystick).OnPointerDown(pointer);
InputSystem.Set("<Touch>/stick", new Vector2(5, 5));
Console.WriteLine($"Joystick knob, pushed (5, 5) with range 2: {Knob(joystick)}");
((IPointerUpHandler)joystick).OnPointerUp(pointer);
Console.WriteLine($"Joystick knob after release: {Knob(joystick)}");

VirtualJoystickFloating floating = Control<VirtualJoystickFloating>("inputProperty", new InputAction("Floating", binding: "<Touch>/floating"), ("range", 2f));
// The object is moved before each press so the two presses start from different places.
for (int press = 1; press <= 2; press++)
{
    ((RectTransform)floating.transform).anchoredPosition = new Vector2(press * 10, 0);
    ((IPointerDownHandler)floating).OnPointerDown(pointer);
    InputSystem.Set("<Touch>/floating", new Vector2(0, 5));
    Console.WriteLine($"Floating joystick, press {press} at {new Vector2(press * 10, 0)}, pushed (0, 5): knob {Knob(floating)}");
    ((IPointerUpHandler)floating).OnPointerUp(pointer);
    InputSystem.Set("<Touch>/floating", new Vector2());
    Console.WriteLine($"Floating joystick after release {press}: knob {Knob(floating)}");
}

// A control on a UI object, its serialized fields set as the scene sets them and its action enabled by the game.
T Control<T>(string actionField, InputAction action, params (string field, object value)[] fields) where T : Component
{
    // The RectTransform makes the casts to RectTransform in Knob and in the loop above valid.
    T control = new GameObject(typeof(T).Name, typeof(RectTransform), typeof(T)).GetComponent<T>();
    // Only a field named "action" takes the action itself; the others take it wrapped in an
    // InputActionProperty.
    Inspector.Set(control, actionField, actionField == "action" ? action : new InputActionProperty(action));
    foreach ((string field, object value) in fields)
    {
        Inspector.Set(control, field, value);
    }
    // The action is enabled last, after all fields are set.
    action.Enable();
    return control;
}

Vector2 Knob(Component control) => ((RectTransform)control.transform).anchoredPosition;

using UnityEngine.InputSystem;

/// <summary>
/// Player Actions is the input action set of the player examples, built in code: the map <c>Player</c> with the
/// Vector2 actions <c>Movement</c> (left stick) and <c>Rotation</c> (right stick).
/// </summary>
public class PlayerActions
{
    #region Variables

    public PlayerMap Player { get; } = new PlayerMap();

    #endregion
    #region Methods

    public void Enable()
    {
        Player.Movement.Enable();
        Player.Rotation.Enable();
    }

    #endregion
    #region Types

    /// <summary>
    /// One callback for each action of the map <c>Player</c>.
    /// </summary>
    public interface IPlayerActions
    {
        void OnMovement(InputAction.CallbackContext context);
        void OnRotation(InputAction.CallbackContext context);
    }

    public class PlayerMap
    {
        public InputAction Movement { get; } = new InputAction("Movement", binding: "<Gamepad>/leftStick");
        public InputAction Rotation { get; } = new InputAction("Rotation", binding: "<Gamepad>/rightStick");

        /// <summary>
        /// Hands every phase of each action to the instance's callback for it.
        /// </summary>
        public void SetCallbacks(IPlayerActions instance)
        {
            Movement.started += instance.OnMovement;
            Movement.performed += instance.OnMovement;
            Movement.canceled += instance.OnMovement;
            Rotation.started += instance.OnRotation;
            Rotation.performed += instance.OnRotation;
            Rotation.canceled += instance.OnRotation;
        }
    }

    #endregion
}

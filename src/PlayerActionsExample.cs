/*
 * Moves a 3D Rigidbody from the PlayerActions input map. Awake builds and enables the map with
 * this component as the Player callbacks, and the input system then calls OnMovement and
 * OnRotation. Movement sets velocity relative to the object's facing, and rotation turns the
 * transform about its Y axis.
 */
using UnityEngine;

public class PlayerActionsExample : MonoBehaviour, PlayerActions.IPlayerActions
{
    #region Variables

    [SerializeField]
    private Rigidbody rb;
    [SerializeField]
    private float force = 1f;

    #endregion
    #region Initial Methods

    void Awake()
    {
        PlayerActions player = new PlayerActions();
        player.Player.SetCallbacks(this);
        player.Enable();
        // A Rigidbody set in the Inspector is kept; otherwise the one on this GameObject is used.
        if(rb == null)
        {
            rb = this.gameObject.GetComponent<Rigidbody>();
        }
    }

    #endregion
    #region Methods

    public void OnMovement(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        
        // Velocity is cleared first, so any phase other than started or performed leaves the body
        // stopped.
        rb.velocity = new Vector3();
        Vector2 movementVector = context.ReadValue<Vector2>();
        if (context.started)
        {
            // Input y moves along forward and input x along right, at force * 10 units per second
            // for each unit of input.
            rb.velocity = (transform.forward * movementVector.y + transform.right * movementVector.x) * force * 10;
        }
        else if (context.performed)
        {
            rb.velocity = (transform.forward * movementVector.y + transform.right * movementVector.x) * force * 10;
        }
        else if (context.canceled)
        {
            rb.velocity = new Vector3(0, 0, 0);
        }
    }

    public void OnRotation(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        if (context.started)
        {
            // Each callback turns by input x times 0.3 * force degrees about Y; for example x 10
            // with force 1 turns 3 degrees.
            transform.Rotate(0, context.ReadValue<Vector2>().x * (3* force/10), 0);
        }
        else if (context.performed)
        {
            transform.Rotate(0, context.ReadValue<Vector2>().x * (3 * force / 10), 0);
        }
        else if (context.canceled)
        {
        }
    }

    #endregion
}

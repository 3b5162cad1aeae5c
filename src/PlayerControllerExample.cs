/*
 * Moves a Rigidbody2D from the PlayerActions input map registered in Awake, setting its velocity
 * straight from the movement vector and ignoring rotation input.
 */
using UnityEngine;

public class PlayerControllerExample : MonoBehaviour, PlayerActions.IPlayerActions
{
    #region Variables

    private Vector2 movement;
    [SerializeField]
    private Rigidbody2D rb;
    [SerializeField]
    private float force = 1f;

    #endregion
    #region Initial Methods

    void Awake()
    {
        PlayerActions player = new PlayerActions();
        player.Player.SetCallbacks(this);
        player.Enable();
        // A Rigidbody2D set in the Inspector is kept; otherwise the one on this GameObject is
        // used.
        if (rb == null)
        {
            rb = this.gameObject.GetComponent<Rigidbody2D>();
        }
    }

    #endregion
    #region Methods

    public void OnMovement(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // Velocity is zeroed first and started sets nothing, so movement begins only on performed.
        rb.velocity = new Vector2();
        Vector2 movementVector = context.ReadValue<Vector2>();
        if (context.started)
        {
        }
        else if (context.performed)
        {
            // Velocity is input times force on each axis; input (1, -0.5) with force 4 gives (4,
            // -2).
            rb.velocity = new Vector2(movementVector.x * force, movementVector.y * force);
        }
        else if (context.canceled)
        {
            rb.velocity = new Vector2(0, 0);
        }
    }

    public void OnRotation(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        // The 2D body turns nothing, so rotation input leaves it as it is.
    }

    #endregion
}

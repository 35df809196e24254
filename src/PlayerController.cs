/*
 * Moves a Rigidbody by the raw movement axes relative to its facing, setting its velocity directly
 * each frame.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody rb;

    public float movementSpeed;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        float horizontalInput = Input.GetAxisRaw("Horizontal");
        float verticalInput = Input.GetAxisRaw("Vertical");

        Vector3 movement = new Vector3();   

        if(horizontalInput != 0 || verticalInput != 0)
        {
            // Normalizing makes diagonals no faster: inputs 1 and 1 still give movementSpeed.
            movement = (transform.forward * verticalInput + transform.right * horizontalInput).normalized * movementSpeed;
        }

        // Vertical velocity is kept so gravity still applies.
        movement.y = rb.velocity.y;
        rb.velocity = movement;


    }

}

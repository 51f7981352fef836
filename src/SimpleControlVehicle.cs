using UnityEngine;

//drives the car with the arrow keys; Player disables it to stop the car
public class SimpleControlVehicle : MonoBehaviour
{
    /// <summary>
    /// Top speed in units per second; Player halves it in water.
    /// </summary>
    public float maxSpeed = 20f;
    public float acceleration = 10f;

    private Rigidbody2D body;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        Vector2 velocity = body.velocity;
        // Right speeds up toward maxSpeed, left brakes and then reverses.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            velocity.x = Mathf.MoveTowards(velocity.x, maxSpeed, acceleration * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            velocity.x = Mathf.MoveTowards(velocity.x, -maxSpeed, acceleration * Time.deltaTime);
        }
        body.velocity = velocity;
    }
}

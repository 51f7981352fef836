/*
 * Drops the object onto the ground: each frame until it hits, a ray goes down from 2 units below
 * it, and a "Terrain" hit moves it down by hit distance plus 1, leaving it 1 unit above the
 * surface (y 10, terrain at 5: distance 3, new y 6).
 */
using UnityEngine;

public class RayCastCoinAndFuel: MonoBehaviour
{
    private RaycastHit2D hit;
    private float yPosition;
    private Vector2 position;
    private Vector2 direction;
    private bool moved;
    void Start()
    {
        direction = -Vector2.up;
        position = new Vector2(transform.position.x, transform.position.y - 2f);
    }

    void Update()
    {

        if (!moved)
        {
            hit = Physics2D.Raycast(position, direction, 1000f);
            if (hit && hit.collider.tag == "Terrain")
            {
                yPosition = hit.distance;
                transform.position = new Vector3(transform.position.x, transform.position.y - yPosition - 1f, 0f);
                position = transform.position;
                moved = true;
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Moves up by a fixed step when the up arrow is pressed, only below maxHeight and only after
/// OnCollisionEnter has seen the object named "Floor".
/// </summary>
public class Player : MonoBehaviour
{
    private Vector2 targetPos;
    public float speed = 0, maxHeight = 0, Increment = 5;
    private bool canJump = false;
    public float jumpingForce = 10f;




    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (this.transform.position.y < maxHeight)
            {
                if (canJump)
                {
                    targetPos = new Vector2(this.transform.position.x, this.transform.position.y + Increment);
                    this.transform.position = targetPos;
                    Debug.Log("Up Arrow was pressed");
                    canJump = false;
                    // Uses the 3D Rigidbody, unlike the 2D physics used by Osito.
                    GetComponent<Rigidbody>().AddForce(0, jumpingForce, 0);
                }
            }
        }
    }

    /// <summary>
    /// Re-arms canJump when the collided object's name is exactly "Floor"; any other name leaves it
    /// unchanged.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision");
        if (collision.transform.name == "Floor")
        {
            canJump = true;
        }
    }
}

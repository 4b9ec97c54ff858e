/*
 * Reads arrow keys and Space each frame to push a Rigidbody and set Animator integers. Sideways
 * pushes and jumps happen only while isGrounded, which a jump clears and staying contact with a
 * Floor-tagged object sets again.
 */
using UnityEngine;

public class Player_Controller : MonoBehaviour
{
    public Rigidbody player;
    public bool facingRight;
    private int turn;
    private int direction;
    private float xaxis;
    public float speed;
    public Animator anim;
    bool isGrounded;
    public float jumpHeight = 1f;

    private void Start()
    {
        facingRight = true;
        isGrounded = true;
    }

    // Update is called once per frame
    void Update()
    {
        moveLeftRight();
        jump();
    }

    void moveLeftRight()
    {
        if (Input.GetKey(KeyCode.RightArrow) && isGrounded == true)
        {
            // Adding to velocity every frame makes speed an acceleration rate, so holding the key
            // keeps raising x velocity.
            player.velocity += new Vector3(1, 0, 0) * Time.deltaTime * speed;
            anim.SetInteger("RunState", 1);

            // Flipping only on a change of direction keeps a held key from mirroring the model
            // every frame.
            if (facingRight != true)
            {
                flip();
                facingRight = true;
            }
        }
        else if (Input.GetKey(KeyCode.LeftArrow) && isGrounded == true)
        {
            player.velocity += new Vector3(-1, 0, 0) * Time.deltaTime * speed;
            anim.SetInteger("RunState", 1);

            if (facingRight == true)
            {
                flip();
                facingRight = false;
            }
        }
        else
        {
            anim.SetInteger("RunState", 0);
        }
        // IdleState is set to 1 every frame, whichever branch ran.
        anim.SetInteger("IdleState", 1);
    }

    void jump()
    {
        if (Input.GetKeyUp(KeyCode.Space) && isGrounded == true)
        {
            // Space acts on release, and the one-time push includes a forward z term alongside
            // jumpHeight; it leaves the floor until a Floor contact sets isGrounded again.
            player.velocity += new Vector3(0, jumpHeight, 10);
            isGrounded = false;
            anim.SetInteger("JumpState", 1);
        }
        else
        {
            anim.SetInteger("JumpState", 0);
        }
    }

    private void OnCollisionStay(Collision coll)
    {
        // OnCollisionStay runs every physics step while touching, so resting on the floor restores
        // grounding.
        if (coll.gameObject.tag == "Floor")
        {
            isGrounded = true;
        }
    }

    private void flip()
    {
        Vector3 theScale = transform.localScale;
        // Negating x scale mirrors the model instead of rotating it.
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}

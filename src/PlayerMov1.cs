using UnityEngine;


public class PlayerMov1 : MonoBehaviour
{


    public float PlayerSpeed;
    

    private Rigidbody2D rb2d;

    // Use this for initialization
    void Start()
    {

        rb2d = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {

        // Raw axis gives -1, 0 or 1, so the paddle moves at full speed or stops.
        float moveVertical = Input.GetAxisRaw("P1_vertical");

        Vector2 movement = new Vector2 (0, moveVertical);

        // Velocity is replaced each frame, so the paddle stops as soon as input is released.
        rb2d.velocity = movement * PlayerSpeed;

    }
}

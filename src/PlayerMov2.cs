using UnityEngine;

public class PlayerMov2 : MonoBehaviour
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

        // Same as PlayerMov1 but reads the "P2_vertical" axis, which must exist in the input
        // settings.
        float moveVertical = Input.GetAxisRaw("P2_vertical");

  Vector2 movement = new Vector2(0, moveVertical);

  rb2d.velocity = movement * PlayerSpeed;

    }
}

/*
 * Moves the game ball: three seconds after start it gets a push toward a random side, every frame
 * its speed is clamped, and touching an object tagged Player bounces it with a click sound. Other
 * scripts call ResetBall by name through SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BallControll : MonoBehaviour
{

    private Rigidbody2D rb2d;
    public float ballSpeed;


    // Use this for initialization
    void Start()
    {

        rb2d = GetComponent<Rigidbody2D>();
        // The ball stays still until Waiter's three-second wait ends and it calls GoBall.
        StartCoroutine(Waiter(3));


    }

    // Update is called once per frame
    void Update()
    {
        Vector2 currentVelocity = rb2d.velocity;

        Debug.Log(rb2d.velocity);
        // Caps speed: a y above 32 is cut to 30, so 35 becomes 30 while 31 is left alone; x is
        // capped from 25 down to 20 the same way.
        if (rb2d.velocity.y >32)
        {
            currentVelocity.y = 30;
        }
        else if (rb2d.velocity.y < -32)
        {

            currentVelocity.y = -30;
        }

        if (rb2d.velocity.x > 25)
        {
            currentVelocity.x = 20;
        }
        else if (rb2d.velocity.x < -25)
        {

            currentVelocity.x = -20;
        }



        rb2d.velocity = currentVelocity;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {

		Vector2 currentVelocity = rb2d.velocity;
		// Vertical velocity is negated, then half the paddle's velocity is added, so a paddle
		// moving up at 10 adds 5.
		currentVelocity.y = -rb2d.velocity.y;
		if (collision.collider.tag == "Player")
		{
            rb2d.velocity = currentVelocity + collision.collider.attachedRigidbody.velocity / 2;
            AudioManagerScript.PlaySound("click"); 
		}
		
    }


    IEnumerator Waiter(float seconds)
    {
        
        yield return new WaitForSeconds(seconds);

        GoBall();

    }

    /// <summary>
    /// Puts the ball at the origin and serves again at once, without the three-second wait.
    /// </summary>
    void ResetBall()
    {

        rb2d.position = new Vector2(0, 0);
        rb2d.velocity = new Vector2(0, 0);
        GoBall();

    }

    void GoBall()
    {


        // The integer overload returns 0 or 1, so the ball goes right on 0 and left on 1 with even
        // odds.
        float  rand = Random.Range(0,2);

        if (rand <= .5)
        {

            rb2d.AddForce(new Vector2(ballSpeed, Random.Range(-50f, 50f)));

        }
        else {

            rb2d.AddForce(new Vector2(-ballSpeed, Random.Range(-50f, 50f)));

        }


    }

}

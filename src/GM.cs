/*
 * Keeps both scores in static fields so that SideWalls can call the static Score without an
 * instance. OnGUI draws the scores and a start countdown. Its button zeroes the scores, sends
 * ResetBall to the ball and moves the paddles back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GM : MonoBehaviour {


    static int playerScore02 =0, playerScore01 =0;
    float currentTime = 0;
    public GUISkin theSkin;
    public Collider2D theBall;
    public Camera mainCam;
    public Transform Player1;
    public Transform Player2;


    public static void Score(string wallName)

    {

        // The right wall credits player 2; any other wall name credits player 1.
        if (wallName == "rightWall")
        {

            playerScore02++;

            Debug.Log("Player2 Scored");
            AudioManagerScript.PlaySound("goal");
        }
        else
        {

            playerScore01++;
            Debug.Log("Player1 Scored");
            AudioManagerScript.PlaySound("goal");
        }


    }

    public void Update()

    {
        // Feeds the countdown; the reset button does not set this back to zero.
        currentTime += Time.deltaTime;
    }

    private void OnGUI()
    {
        

        GUI.skin = theSkin;
        GUI.Label(new Rect(390, 0, 100, 100), "" + playerScore02);
        GUI.Label(new Rect(390, 980, 100, 100), "" + playerScore01);

        if (currentTime < 3)
        {
            // Shown only while under three seconds and rounded to a whole number, so 1.6 displays
            // as 2.
            GUI.Label(new Rect(390, 360, 100, 100), currentTime.ToString("0"));
        }
        if (GUI.Button(new Rect(0, 0,75,75), ""))
        {

            playerScore01 = 0;
            playerScore02 = 0;
            theBall.gameObject.SendMessage("ResetBall");

            Player1.position = new Vector2(10, 0);
            Player2.position = new Vector2(-10, 0);

        }


    }

   


}

/*
 * When an object named Ball enters this trigger, scores by this wall's name and resets the ball.
 */
using UnityEngine;

public class SideWalls : MonoBehaviour
{


    void OnTriggerEnter2D(Collider2D hitInfo)
    {


        if (hitInfo.name == "Ball")
         {

            string wallName = transform.name;
            GM.Score(wallName);
            hitInfo.gameObject.SendMessage("ResetBall");

        } 

    }



}

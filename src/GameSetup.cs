/*
 * On start, toggles full screen and requests a maximized 1920x1080 window at 60 Hz.
 */
using UnityEngine;


public class GameSetup : MonoBehaviour
{
    

    public Camera mainCam;

    public void Start()
    {

        Screen.fullScreen = !Screen.fullScreen;
        Screen.SetResolution(1920,1080, FullScreenMode.MaximizedWindow, 60);
        
    }



}

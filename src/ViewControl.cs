/*
 * Keeps the game_W by game_H design area in view. It sets the main camera's orthographic size from
 * the screen aspect at Start, after each scene load and whenever the screen size changes. The
 * component is kept across scene loads.
 */
using UnityEngine;

public class ViewControl : MonoBehaviour
{
	private int prev_screen_H;
	private int prev_screen_W;
	private float gameAR;
	
	public int game_H = 1920;
	public int game_W = 1080;
	
    private Camera localCamera;
     
    void Awake()
    {
	DontDestroyOnLoad(this);
    }
 
    void Start ()
    {
        localCamera = Camera.main;
        gameAR = (float)game_H/game_W;
        change_camera_view();
    }
 
    void Update ()
    {
	if (prev_screen_H != Screen.height || prev_screen_W != Screen.width) {
        	change_camera_view ();
	}
    }
    
    void OnLevelWasLoaded ()
    {
        // Each scene has its own main camera, so the reference is fetched again after a load.
        localCamera = Camera.main;
        change_camera_view();
    }
    
    void change_camera_view()
    {
    	prev_screen_H = Screen.height;
    	prev_screen_W = Screen.width;
    
    	float screenAR = (float)Screen.height/Screen.width;
    	float screenH;
    	// Screens taller than the design keep the full width and extend the height. For example,
    	// 1080x2340 gives screenH 2340 and size 11.7, while wider screens keep 1920 and get size
    	// 9.6.
    	if (screenAR > gameAR) {
    		screenH = game_W*screenAR;
    	}
    	else {
    		screenH = game_H;
    	}
        localCamera.orthographicSize = screenH/2/100;
    }
}

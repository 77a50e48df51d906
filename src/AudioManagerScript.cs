using UnityEngine;

public class AudioManagerScript : MonoBehaviour {

	//Here we declared our variables 
	// of type AudioClip and AudioSource
	
		public static AudioClip clickSound, goalSound;
		/// <summary>
		/// Static so PlaySound can be called without a reference; it stays null until Start runs on
		/// the object holding this script.
		/// </summary>
		static AudioSource audioSrc;
	
	
	void Start () {
		//We load our sounds from Resources folder of project
			clickSound = Resources.Load <AudioClip> ("Click");
			goalSound = Resources.Load <AudioClip> ("Bonus");

			// then, we get the componet AudioSource from scene
			audioSrc = GetComponent<AudioSource>();

	}


	public static void PlaySound (string clip){
		switch (clip){

		   case "click":
			audioSrc.pitch = Random.Range(0.8f, 1.2f);
			audioSrc.PlayOneShot(clickSound);
			break;

		 case "goal":
			audioSrc.pitch = 1;
			audioSrc.PlayOneShot(goalSound);
			break;
		}
		//to use in any part of our code just use AudioManagerScript.PlaySound(" the name of the song");
	}


	
}

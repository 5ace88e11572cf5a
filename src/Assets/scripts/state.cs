/*
 * Unity component that at Start resets current_state to 0, plays the main theme on loop through
 * audio_player, and loads a second looping theme into audio_player2 without playing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class state : MonoBehaviour {
    public AudioSource audio_player;
    public AudioSource audio_player2;
    public AudioSource sfx;
    public AudioSource sfx2;
    public Text message;
    public Text message2;
    public int current_state;
    
  	void Start ()
    {
        current_state = 0;
        audio_player.clip = Resources.Load("Audio/Theme/MainTheme") as AudioClip;
        audio_player.Play();
        audio_player.loop = true;
        // This source stays silent until Play is called on it.
        audio_player2.clip = Resources.Load("Audio/Theme/ThemeSpeedUp") as AudioClip;
        audio_player2.loop = true;
    }
	
	// Update is called once per frame
	void Update () {

        // Every case only breaks, so Update currently does nothing for any value of current_state.
        switch(current_state)
        {
            case 2: 
                break;
            case 3:
                break;
            case 4:
                break;
            default:
                break;
        }
	}
}

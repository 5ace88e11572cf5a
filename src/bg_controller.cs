/*
 * Drives a full-screen SpriteRenderer through numbered screens that mirror the current_state value
 * held on the main camera's state component. Each frame Update pulls that value in through
 * StateUpdate, notices when it differs from the previous frame, and runs one-time entry work for
 * the new screen: swap sprites, start or stop music and effects, and move or hide the secondary
 * object bg2. For fade_time seconds after entry it then lerps the sprite colour from black to
 * white. The state number itself is owned by the camera's state component; this class only reads
 * it each frame and can write it through SetState.
 */
using UnityEngine;

public class bg_controller : MonoBehaviour {

    public GameObject bg2;
    /// <summary>
    /// Overwritten from the camera's state component at the start of every Update, so values set
    /// here or in the Inspector do not persist.
    /// </summary>
    public int bg_state;
    /// <summary>
    /// Starts at 0, so if the first state read is 0 the change check in Update sees no difference;
    /// Start sets just_started to true to cover that.
    /// </summary>
    private int bg_prev_state;

    /// <summary>
    /// Time at which the current screen was entered; the fade progress is measured from here.
    /// </summary>
    float state_start_time;

    /// <summary>
    /// Set when the state changes and cleared by the entry block of the matching case, so each
    /// screen's entry work runs once per visit.
    /// </summary>
    public bool just_started;

    /// <summary>
    /// Holds the current black-to-white blend as RGBA; each fade step copies it into a Color.
    /// </summary>
    Vector4 fade;
    float fade_time = 1.0f;

    /// <summary>
    /// Selects the rage prefab "Prefabs/rage/r" + errors in state 6 and picks the lighter or
    /// harsher feedback at the threshold of 3.
    /// </summary>
    public int errors;
    /// <summary>
    /// Two-digit text key built in state 2; for example 1 then 3 gives "13", loaded as
    /// "Sprites/Text/13".
    /// </summary>
    string intro_hint;

    /// <summary>
    /// Created in state 6 and destroyed when state 3 is entered.
    /// </summary>
    public GameObject rage;

	// Use this for initialization
	void Start () {
        state_start_time = Time.time;
        bg_state = 1;
        just_started = true;
    }
	
	// Update is called once per frame
	void Update () {

        // Must run before the change check so bg_state holds this frame's value when it is
        // compared with bg_prev_state.
        StateUpdate();

        if (bg_state != bg_prev_state)
            {
                just_started = true;
            }

        // Every case follows the same pattern: one-time entry work, then a fade lasting fade_time.
        // A state outside 0 to 8 matches no case and changes nothing.
        switch (bg_state)
        {
            //hola icona

            case 0:
                
                if (just_started)
                {
                    state_start_time = Time.time;
                    
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/intro");
                    // Entry starts the sprite fully black and opaque so the fade below can
                    // brighten it.
                    GetComponent<SpriteRenderer>().color = new Color(0,0,0,1);
                }

                // After fade_time has passed this block is skipped and the colour keeps the last
                // value written.
                if (Time.time - state_start_time < fade_time)
                {
                    // The lerp factor is elapsed time over fade_time, so with fade_time 1.0 and
                    // 0.25 s elapsed the colour is (0.25, 0.25, 0.25, 1).
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }
                break;


            //dialeg npc
            case 1:

                if (just_started)
                {
                    state_start_time = Time.time;
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/boss_pref");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }

                break;

            //prefs
            case 2:

                if (just_started)
                {
                    
                    // Draws random pairs until one passes the check below. For any first digit,
                    // the second has three possible values and the check rejects at most one, so a
                    // passing pair always exists.
                    while (true)
                    {
                        // Range(0, 3) on ints yields 0, 1 or 2; mapping 2 to 3 makes the first
                        // digit 0, 1 or 3.
                        int intro_1 = UnityEngine.Random.Range(0, 3);
                        if (intro_1 == 2)
                            intro_1 = 3;
                        
                        // Integer Range excludes the upper bound, so this gives 1, 2 or 3.
                        int intro_2 = UnityEngine.Random.Range(1, 4);

                        // Accepts the pair only when the last decimal digit of the chosen
                        // boss_pref entry differs from the second digit; for example, if
                        // boss_pref[3] is 12, then 3 with 2 is rejected and 3 with 1 is accepted.
                        if ((Camera.main.GetComponent<input_controller>().boss_pref[intro_1] % 10 != intro_2))
                        {
                            intro_hint = intro_1.ToString() + intro_2.ToString();
                            Debug.Log(intro_hint);
                            break;
                        }
                    }
                    
                    
                    state_start_time = Time.time;
                    just_started = false;
                    // Places bg2 beside the main sprite so the hint text shows next to it; state 6
                    // moves it back to the origin.
                    bg2.transform.position = new Vector3(-1.0f, -0.2f, 0);
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/start_hint");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                    // Loads the text sprite named by the pair drawn above.
                    bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Text/" + intro_hint);
                    bg2.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                    bg2.GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }

                break;

            //hola player
            case 3:

                if (just_started)
                {
                    // Switches from the first music source to the second; state 4 switches them
                    // back.
                    Camera.main.GetComponent<state>().audio_player.Stop();
                    Camera.main.GetComponent<state>().audio_player2.Play();

                    // Removes the rage object created in state 6.
                    Destroy(rage);
                    // Alpha 0 hides bg2 while its sprite stays assigned.
                    bg2.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);

                    state_start_time = Time.time;
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/player_turn");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }

                break;

            //dialeg player
            case 4:

                if (just_started)
                {
                    Camera.main.GetComponent<state>().audio_player2.Stop();
                    Camera.main.GetComponent<state>().audio_player.Play();

                    state_start_time = Time.time;
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/boss_prepare");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }
                
                break;


            //MALUS HINT
            case 5:
                if (just_started)
                {
                    state_start_time = Time.time;
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/malus_hint");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }

                break;

            case 6:

                if (just_started)
                {
                    state_start_time = Time.time;
                    just_started = false;
                    Camera.main.GetComponent<state>().audio_player.Stop();
                    // The errors count must match an existing prefab name, such as r2 for errors
                    // equal to 2.
                    rage = (GameObject)Instantiate(Resources.Load("Prefabs/rage/r" + errors));
                    rage.transform.position = new Vector3(2.75f, -3.4f, 0);
                    // Drawn at a quarter opacity; this colour is set only here and is not part of
                    // the fade.
                    rage.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.25f);

                    // Up to 3 errors gives the first feedback sprites and sound; 4 or more gives
                    // the second set and adds a second effect on sfx2.
                    if (errors <= 3)
                    {

                        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/feedback_intern");
                        bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/1_3");
                        Camera.main.GetComponent<state>().sfx.clip = Resources.Load("Audio/SFX/SmallAngryBoss") as AudioClip;
                        Camera.main.GetComponent<state>().sfx.Play();

                    }

                    if (errors > 3)
                    {
                        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/feedback_intern2");
                        bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/4_6");
                        Camera.main.GetComponent<state>().sfx.clip = Resources.Load("Audio/SFX/MediumAngryBoss") as AudioClip;
                        Camera.main.GetComponent<state>().sfx2.clip = Resources.Load("Audio/SFX/DoorFlames") as AudioClip;
                        Camera.main.GetComponent<state>().sfx.Play();
                        Camera.main.GetComponent<state>().sfx2.Play();
                    }

                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                    bg2.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                    bg2.transform.position = new Vector3(0, 0, 0);
                }
                if (Time.time - state_start_time < fade_time)
                {
                    // bg2 gets the fade value before it is recomputed, so it trails the main
                    // sprite by one frame. On the first frame it uses whatever value the previous
                    // screen left in fade.
                    bg2.GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }

                break;

            //player wins
            case 7:
                if (just_started)
                {
                    Camera.main.GetComponent<state>().audio_player.Stop();
                    Camera.main.GetComponent<state>().audio_player2.Stop();

                    Camera.main.GetComponent<state>().sfx.clip = Resources.Load("Audio/SFX/Oh Yeah") as AudioClip;
                    Camera.main.GetComponent<state>().sfx.Play();

                    state_start_time = Time.time;
                    just_started = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/intern_win");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                }

                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }
                
                break;

            //boss wins
            case 8:

                if (just_started)
                {
                    state_start_time = Time.time;
                    just_started = false;
                    Camera.main.GetComponent<state>().audio_player.Stop();
                    Camera.main.GetComponent<state>().audio_player2.Stop();
                    // Turns off looping on the first music source, which is left stopped in this
                    // state.
                    Camera.main.GetComponent<state>().audio_player.loop = false;
                    GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/boss_win");
                    GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                    Camera.main.GetComponent<state>().sfx.clip = Resources.Load("Audio/SFX/LosingFinal") as AudioClip;
                    Camera.main.GetComponent<state>().sfx2.clip = Resources.Load("Audio/SFX/DoorFlames") as AudioClip;
                    Camera.main.GetComponent<state>().sfx.Play();
                    Camera.main.GetComponent<state>().sfx2.Play();
                }
                if (Time.time - state_start_time < fade_time)
                {
                    fade = Vector4.Lerp(new Vector4(0, 0, 0, 1), new Vector4(1, 1, 1, 1), (Time.time - state_start_time) / fade_time);
                    GetComponent<SpriteRenderer>().color = new Color(fade.x, fade.y, fade.z, fade.w);
                }
                
                break;
        }
        // Recorded after the switch so the next frame can detect a state change.
        bg_prev_state = bg_state;
    }

    void StateUpdate()
    {
        // Reads the shared state each frame; this component never decides transitions itself.
        bg_state = Camera.main.GetComponent<state>().current_state;
        
    }

    void SetState(int new_state)
    {
        // Changes the shared state. The new screen appears on the next frame this object runs
        // Update, when StateUpdate reads the value back.
        Camera.main.GetComponent<state>().current_state = new_state;
    }
}

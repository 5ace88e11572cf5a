using UnityStandardAssets.ImageEffects;
using UnityEngine;
using UnityEngine.UI;

public class input_controller : MonoBehaviour


{

	public bg_controller bg_info; //This variable holds the reference to the background, we can put public information on the background script to use inside this script
	

	public int in_state; //This variable holds what state are we in, this is updated based on the value that is in "current_state" on the state class

	public bool clicked;
	public bool clicked_smt; //This holds if we clicked something
	public Vector2 click_pos; //Position clicked on screen
	public string current_target; //Name of clicked object
	public GameObject current_object; //Reference of the clicked object

	private GameObject obj_zoom; //Object that currently the mouse is hovering
	private Vector3 original_obj_scale; //Original scale of the object above



	private GameObject day ;

	private bool recap_active = false;

	private string selected_hint = string.Empty;

	private bool hint_ready = false;
	private GameObject hint_obj;

	private int sel_state = 1; //This holds onto what level the player is in the selection screen
	private int sel_prev_state; //This holds onto what level the player was on the IMMEDIATE last frame. This is used the first time a new level of the selection screen is reached so the options here can be loaded.
	private GameObject[] sel1; //This holds prefab reference of all the sel1 options
	private GameObject[] sel2;
	private GameObject[] sel3;
	private GameObject[] sel4;
	private GameObject[] sel5;
	private GameObject[] sel6;
	private bool selected; //This is used to check if the player has selected a new object, which will, in turn load the next set of options

	private GameObject[] malus; //this holds all the possible malus
	private bool[] selected_malus; //this holds if the malus has been selected

	private string hint;
	public int errors = 0; //this holds the number of errors recorded
	public int n_malus=0; //this holds the number of malus available
	private bool malus_started= false;
	private bool hint_started = false; 
	private bool malus_ready = false;
	private bool hint_clicked = false;

	//these vectories hold the availabile options for hint
	private bool[] hint1;
	private bool[] hint2;
	private bool[] hint3;
	private bool[] hint4;
	private bool[] hint5;
	private bool[] hint6;

	//this array holds the boss choice 
	public int[] boss_pref ;
	public int[] intern_choice ; //this array holds the intern choice
	public int[] intern_previous_choice ; //this array holds the intern previous choices
	public int turn ; //this is intended to keep track of the days. it is also used to decide whether to load hints assset or not
	
	private GameObject[] recap; //this array hold the previous choice tiles
	private GameObject prev; //this holds the background of the previous choice tiles

	private Texture2D main_c;
	private Texture2D invi_c;

	private float time_limit = 60;
	private float time_up;




	// Use this for initialization
	void Start () {
        
		main_c = Resources.Load("Sprites/Cursors/main") as Texture2D;
		invi_c = Resources.Load("Sprites/Cursors/main") as Texture2D;

        Cursor.SetCursor(main_c, new Vector2(0f, 0f), CursorMode.Auto);
		sel1 = new GameObject[4];
		sel2 = new GameObject[4];
		sel3 = new GameObject[3];
		sel4 = new GameObject[4];
		sel5 = new GameObject[2];
		sel6 = new GameObject[3];


		recap = new GameObject[6];
		 hint1 = new bool[4];
		for (int i=0; i<4; i++){
			hint1[i]=true;
		}
		 hint2 = new bool[4];
		for (int i=0; i<4; i++){
			hint2[i]=true;
		}
		 hint3 = new bool[3];
		for (int i=0; i<3; i++){
			hint3[i]=true;
		}
		 hint4 = new bool[4];
		for (int i=0; i<4; i++){
			hint4[i]=true;
		}
		 hint5 = new bool[2];
		for (int i=0; i<2; i++){
			hint5[i]=true;
		}
		 hint6 = new bool[3];
		for (int i=0; i<3; i++){
			hint6[i]=true;
		}
		boss_pref = new int[6];

		intern_choice = new int[6];
		malus = new GameObject[4];





	}
	
	// This function is executed once every fram 
	void Update () {

		StateUpdate(); //This function updates the current state the program is in
		GetHover(); //This function does the logic to zoom an object that the mouse is currently hovering
		GetInput(); //This function grabs the position the mouse is at this frame and returns the name of the GameObject the mouse has clicked
		current_target = GetClick();

		switch (in_state) { //This is how the logic to determine what state we are in works; depending on what state the program currently is, the following code is executed. To add a new state all you need to do is create a new case value STATE_NUMBER: custom code below this.

		case 0://Our game state for intro
			SetMessage (string.Empty); //This just clears the text that might be currently in the text field inside the GameObject with the tag message
			if (clicked) { //If the mouse just got clicked

				SetState (1); //This function sets the current state. In this case we set it to state 1 which is the one where the boss choice is made


				Debug.Log ("INTRO FINISHED!");
			}
			break;
		case 1:

			SetMessage("\n\n\n\n\nPick your favourite coffee...");
			SetMessage2(string.Empty);
			sel (boss_pref);
			if (sel_state>6) {
				sel_state=1;
				SetState(2);

			}
			break;

		case 2://Our game state for hint


			SetMessage(string.Empty); 
			SetMessage2("click to continue");
			if (clicked) { //If the mouse just got clicked
				SetState (3); //This function sets the current state. In this case we set it to state 3 which is the one that has the gameplay logic

				Debug.Log ("HINT click!");
			}
			break;
		case 3://Our game state for the actual game






			//we check at the beginning if a day has been loaded. if not, one is loaded based on the turn variable



			if (day == null) {
				loadDay ();
			}
			SetMessage("\n\n\n\nHurry up... the boss is waiting!");
			if(turn!=0){
				displayRecap ();
				applyMalus ();

			}
			sel(intern_choice);
			SetMessage2("Time Left: " + (int)(time_limit-(Time.time-time_up)));
			if ((time_limit-(Time.time-time_up)) < 0f) {
				SetMessage ("TIME IS UP!");
				clearAll ();
				SetState (8);
			}

			//The following code runs in case the choice is over, it checks for errors and calls the appropriate following state and checks for the remaining humiliation attempts
			if (sel_state>6) {
				//we clear the malus active for the next round
				if(turn!=0){
					clearMalus();

				}


				sel_state=1;

				if (GetState() ==3) {
					SetState(4);//we move on to the recap state
				}
				intern_previous_choice = intern_choice; //the previous choice is copied to the intern_previous_choice array. this is used for the recap element and has no other use during the game logic
				errors = check_errors(boss_pref, intern_choice); //the errors are calculated and assigned to the attribute errors of the input controller object
				
				//if there are no errors, we move to the win state   
				if (errors==0) {
					
					SetState(7);
					StateUpdate();
					return;
				}

				//if there are some errors, but all humiliation attempts have been used up, we move to the game over state
				if (errors>0 && turn==5) {
					
					SetState(8);
					return;
				}

			}
			break;
		
		case 4://the recap screen
			clearRecap();
			Destroy(day);
			//we ask for user input to continue
			SetMessage("\n\n\n\nclick to continue...");
			SetMessage2("Let's see if the boss is pleased");
			if (clicked) { //If the mouse just got clicked
				SetState (5); //This function sets the current state. In this case we set it to case 5 which the one that displays the malik attempt

				Debug.Log ("Let's see if the boss is pleased");
			}
			
			
			
			break;
		
		case 5://the malus phase
		
			SetMessage2(string.Empty);
			malusHint ();
			
			
			
			
			break;
		
		case 6://the hint screen
			if (!hint_clicked) {
				
				SetMessage(string.Empty); 
			}
			SetMessage2(string.Empty);
			if (clicked && !hint_clicked) {
				
				
				Destroy(bg_info.GetComponent<bg_controller>().rage);
				hint_obj = Instantiate(Resources.Load("Prefabs/pieces/" + selected_hint)) as GameObject;
				hint_obj.transform.position = new Vector3(0.5f, -2.6f, 0f);
				hint_obj.transform.localScale = new Vector3(0.55f, 0.55f, 0f);
				hint_obj.GetComponent<BoxCollider2D>().enabled = false;
				
				hint_clicked = true;
				bg_info.bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/hint");
				bg_info.bg2.GetComponent<SpriteRenderer>().color = Color.white;
				SetMessage("     a little advice for you...\n   it's better to avoid:");
			}
			
			else if (clicked) { //If the mouse just got clicked
				hint_clicked = false;
				bg_info.bg2.GetComponent<SpriteRenderer>().color = new Color(0f,0f,0f,0f);
				Destroy(hint_obj);
				
				
				
				SetState (3); //This function sets the current state. In this case we set it to state 3 which is the one that has the gameplay logic
				turn++;
				
			}
			
			break;
			
			
		case 7://the end game WIN state
			clearMalus ();
			
			clearRecap();
			Destroy(day);
			//we display the win screen
			SetMessage(string.Empty); 
			SetMessage2(string.Empty);
			if (clicked) { //If the mouse just got clicked

				Application.LoadLevel(0); 
			}
			break;
		
			
		case 8://the end game LOSE state
			clearMalus ();
			
			clearRecap();
			Destroy(day);
			SetMessage(string.Empty); 
			SetMessage2(string.Empty);
			if (clicked) { //If the mouse just got clicked
			
				Application.LoadLevel(0); 
			}
			
			
			
			break;
		
}

}

	void GetHover () {//This function does the logic for the object hover zoom
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); //we user a raycast for this purpose, for this to work 2D, we also need to add a BoxCollider2D component to the objects
		if (hit.collider != null) { //If we hit the collider of one of the objects
			obj_zoom = hit.collider.gameObject; //We take the game object we hit
			if (obj_zoom.transform.localScale != original_obj_scale * 1.2f) { //We make sure we are not altering the scaling factor that is higher than the one we assigned so we don't continue to move up with this
				original_obj_scale = obj_zoom.transform.localScale; //We save this as this will be the scaling state we will return to when we remove the hover
			}
			obj_zoom.transform.localScale = original_obj_scale * 1.2f; //we modify the scale
				
		} else {
			if (obj_zoom != null) {//if the mouse is no longer hovering the object, we return the scaling factor to the original state
				obj_zoom.transform.localScale = original_obj_scale; //we return the scaling to the original value
			}
			obj_zoom = null; //we erase any mentions to the hovered object so we don't keep scaling
		}
	}
	
	
	
	void GetInput () { //This function converts the position of the mouse (the input) into a format we can actually use in code (a vector)
		click_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition); //we take the position of the mouse and convert it to the units unity uses (otherwise we would be thinking in pixels)
		
	}
	
	string GetClick () {//This function does the logic for clicking and returns the tag of the clicked object
		//this function only runs when the mouse button is let go of
		string to_return = string.Empty;
		if (Input.GetMouseButtonUp (0)) { //If the mouse button 0 has been let go of, meaning, the player just clicked
			clicked = true;//we record the click
			// we do a raycast to check 2 dimensional items
			RaycastHit2D clicked_obj = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); //We do a raycast at the position the mouse has at the moment it was clicked, gets the position of click, not where the mouse has moved to

			if (clicked_obj.collider != null) { //if the raycast hit an object, our variable with its collider won't be null
				
				Debug.Log("HIT!");
				clicked_smt = true;//we record the click on an object
				to_return = clicked_obj.collider.tag; //the object's tag they clicked on is stored
				current_object = clicked_obj.collider.gameObject; //the object's reference is stored

				Debug.Log(to_return);

			} else {

				current_object = null;
				clicked_smt = false;//we don't click on an object
			}
			
			
			
		} else {
			clicked = false;
		}
		
		return to_return;
	}
	
	void StateUpdate () {//This function just asks the state script that's attached to the main camera what is the current state we are at and updates the in_state variable
		
		in_state = Camera.main.GetComponent<state> ().current_state; //We get the state component that's on the main camera and we grab the current state value and put it in this script version of the current state
	}
	
	//All the following functions just get/set some state values so we move data between scripts or fix some text/message
	
	void SetState (int new_state) {
		Camera.main.GetComponent<state> ().current_state = new_state;
	}
	
	int GetState () {
		return Camera.main.GetComponent<state> ().current_state;
	}
	
	void SetMessage(string msg) {
		Camera.main.GetComponent<state> ().message.text = msg;
	}
	void SetMessage2(string msg){
		Camera.main.GetComponent<state> ().message2.text = msg;
	}

	void sel (int[] selection){ //This function runs for every sel state. Determines what objects to instantiate based on the state we are currently in and determines what state we switch to next (to the x+1th sel state). One of these functions need to exist for every sel state

		if (selected) {
			sel_state++;
			selected = false;
		}


		switch (sel_state) {
		case 0://Unused state
			break;
		case 1://This is the first sel state. This code will run until the player makes a selection.

			//This first part does the loading of the selectable options when we first show up in sel1 but doesn't run again until the init begins for the next sel2 under this function.

			if(sel_prev_state!=sel_state)//this runs if we are first coming into this sel state	
			{
				time_up = Time.time;
				Debug.Log ("Instantiating SEL 1");
				//We grab a prefab reference and instantiate the instance of a game object for as many options as we have for this level
				//we store the instanciated objects in an array of gameobject
				sel1[0] = Instantiate(Resources.Load("Prefabs/pieces/10")) as GameObject;
				sel1[1] = Instantiate(Resources.Load("Prefabs/pieces/11")) as GameObject;
				sel1[2] = Instantiate(Resources.Load("Prefabs/pieces/12")) as GameObject;
				sel1[3] = Instantiate(Resources.Load ("Prefabs/pieces/13")) as GameObject;
				
				
				//we display the objects when we first entered the state
				for (int i =0; i<4; i++){
					sel1[i].transform.position=new Vector2(-6f+4*i, 2.4f);
				}
				
			}
			//This part deals with the player making a selection. It knows the player made a selection if the current_target is not string.Empty.
			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();
				//here we store in the selection array the tag that we just clicked. That is the tag of one of the game objects we instanciated above which identifies the piece. This was set on the tag input on the object's inspector inside the editor
				selection[0] = int.Parse(current_target);
				Debug.Log("stored sel1 = " + selection[0]);
				selected = true;

				//We erase the selected prefab
				Destroy (sel1[0]);
				Destroy (sel1[1]);
				Destroy (sel1[2]);
				Destroy (sel1[3]);
				current_target = string.Empty;//we clear target

			}
					
			break;//The case ends here
			
		case 2://second choice
			if (sel_prev_state != sel_state) {

				Debug.Log ("Instantiating SEL 2");

				sel2 [0] = Instantiate (Resources.Load ("Prefabs/pieces/20")) as GameObject;
				sel2 [1] = Instantiate (Resources.Load ("Prefabs/pieces/21")) as GameObject;
				sel2 [2] = Instantiate (Resources.Load ("Prefabs/pieces/22")) as GameObject;
				sel2 [3] = Instantiate (Resources.Load ("Prefabs/pieces/23")) as GameObject;




				for (int i =0; i<4; i++){
					sel2[i].transform.position=new Vector2(-6f+4*i, 2f);
				}

			}



			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();

				selection[1] = int.Parse(current_target);
				Debug.Log("stored sel2 = " + selection[1]);
				selected = true;


				Destroy (sel2[0]);
				Destroy (sel2[1]);
				Destroy (sel2[2]);
				Destroy (sel2[3]);
				current_target = string.Empty;
			}

			break;
		case 3://third choice
			if (sel_prev_state != sel_state) {

				Debug.Log ("Instantiating SEL 3");

				sel3 [0] = Instantiate (Resources.Load ("Prefabs/pieces/30")) as GameObject;
				sel3 [1] = Instantiate (Resources.Load ("Prefabs/pieces/31")) as GameObject;
				sel3 [2] = Instantiate (Resources.Load ("Prefabs/pieces/32")) as GameObject;
				



				for (int i =0; i<3; i++){
					sel3[i].transform.position=new Vector2(-6f+6*i, 2.4f);
				}

			}



			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();

				selection[2] = int.Parse(current_target);
				Debug.Log("stored sel3 = " + selection[2]);
				selected = true;
				
				
				Destroy (sel3[0]);
				Destroy (sel3[1]);
				Destroy (sel3[2]);
			
				current_target = string.Empty;
			}

			break;
		case 4://fourth choice
			if (sel_prev_state != sel_state) {

				Debug.Log ("Instantiating SEL 4");

				
				sel4 [0] = Instantiate (Resources.Load ("Prefabs/pieces/40")) as GameObject;
				sel4 [1] = Instantiate (Resources.Load ("Prefabs/pieces/41")) as GameObject;
				sel4 [2] = Instantiate (Resources.Load ("Prefabs/pieces/42")) as GameObject;
				sel4 [3] = Instantiate (Resources.Load ("Prefabs/pieces/43")) as GameObject;
				



				for (int i =0; i<4; i++){
					sel4[i].transform.position=new Vector2(-6f+4*i, 2.1f);
				}

			}
			
			
			
			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();

				selection[3] = int.Parse(current_target);
				Debug.Log("stored sel4 = " + selection[3]);
				selected = true;
				
				
				Destroy (sel4[0]);
				Destroy (sel4[1]);
				Destroy (sel4[2]);
				Destroy (sel4[3]);
				
				current_target = string.Empty;
			}
			
			break;		
		case 5://fifth choice
			if (sel_prev_state != sel_state) {

				Debug.Log ("Instantiating SEL 5");

				
				sel5 [0] = Instantiate (Resources.Load ("Prefabs/pieces/50")) as GameObject;
				sel5 [1] = Instantiate (Resources.Load ("Prefabs/pieces/51")) as GameObject;
				



				for (int i =0; i<2; i++){
					sel5[i].transform.position=new Vector2(-4f+8*i, 2f);
				}
			}

			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();

				selection[4] = int.Parse(current_target);
				Debug.Log("stored sel5 = " + selection[4]);
				selected = true;

				Destroy (sel5[0]);
				Destroy (sel5[1]);
				
				current_target = string.Empty;
			}
			
			break;
		case 6://sixth choice
			if (sel_prev_state != sel_state) {

				Debug.Log ("Instantiating SEL 6");

				
				sel6 [0] = Instantiate (Resources.Load ("Prefabs/pieces/60")) as GameObject;
				sel6 [1] = Instantiate (Resources.Load ("Prefabs/pieces/61")) as GameObject;
				sel6 [2] = Instantiate (Resources.Load ("Prefabs/pieces/62")) as GameObject;
				



				for (int i =0; i<3; i++){
					sel6[i].transform.position=new Vector2(-5f+5*i, 2f);
				}

			}



			if (current_target != string.Empty) {

				Camera.main.GetComponent<state>().sfx.clip = (Resources.Load("Audio/SFX/"+current_target)) as AudioClip;
				Camera.main.GetComponent<state>().sfx.Play();

				selection[5] = int.Parse(current_target);
				Debug.Log("stored sel6 = " + selection[5]);
				selected = true;
				
				
				Destroy (sel6[0]);
				Destroy (sel6[1]);
				Destroy (sel6[2]);
				
				current_target = string.Empty;
			}
			
			break;		
		}

		sel_prev_state = sel_state;

	}




	
	void malusHint () {
		
		//this branch coded the malus choice
		if (!malus_ready) {


			if (!malus_started) {
				

				n_malus = (errors < 3) ? 1 : 2;
				malus_started = true;
				selected_malus = new bool[4];
				selected_malus [0] = false;
				selected_malus [1] = false;
				selected_malus [2] = false;
				selected_malus [3] = false;
				
				
				malus [0] = Instantiate(Resources.Load("Prefabs/placeholders/malus1")) as GameObject ;
				malus [1] = Instantiate(Resources.Load("Prefabs/placeholders/malus2")) as GameObject ;
				malus [2] = Instantiate(Resources.Load("Prefabs/placeholders/malus3")) as GameObject ;
				malus [3] = Instantiate(Resources.Load("Prefabs/placeholders/malus4")) as GameObject ;
				
				for (int i =0; i<4; i++){
					malus[i].transform.position=new Vector2(-6.2f+4.1f*i, 2f);
				}
				
			}

			//while there are malus left, the player picks them
			if (n_malus>0) {
				
				SetMessage("\n\n\n\nnow pick a punishment for that slacker intern:\n"+n_malus+" left to choose");
				
				if (current_target != string.Empty) {
					
					selected_malus[int.Parse(current_target)-1] = true ;//we record the malus on our array
					Destroy (malus[int.Parse(current_target)-1]);//we remove the malus
					n_malus--;
					current_target = string.Empty;//just clear the target
				}
				
				
			}
			
			//we erase any references to unselected malus
			if (n_malus==0) {
				if (!selected_malus[0]) {
					Destroy (malus[0]);
				}
				if (!selected_malus[1]) {
					Destroy (malus[1]);
				}
				if (!selected_malus[2]) {
					Destroy (malus[2]);
				}
				if (!selected_malus[3]) {
					Destroy (malus[3]);
				}
				
				malus_ready=true;
				
			}
			
			
			
		
		}
		
		//this part codes the hint choice
		else if (!hint_ready) {

			//we do the initialization only first and erase any previous "hints.
			if (!hint_started) {
				
				SetMessage("\n\n\n\n\nand now chose a little help for the poor soul...");
				hint_started = true;
				sel1= new GameObject[4];
				sel2 = new GameObject[4];
				sel3 = new GameObject[3];
				sel4 = new GameObject[4];
				sel5 = new GameObject[2];
				sel6 = new GameObject[3];
				
				int counter = 0;
				for (int i=0;i<4;i++){
					if (hint1[i] && boss_pref[0]%10!=i) {
						sel1[i] = Instantiate(Resources.Load("Prefabs/pieces/1"+i)) as GameObject;
						
						sel1[i].transform.position=new Vector2(-7, 3.4f-counter*2.5f);
						sel1[i].transform.localScale=sel1[i].transform.localScale*0.47f;
						sel1[i].tag = "1"+i;
						counter ++;
					}
				}
				
				counter = 0;
				for (int i=0;i<4;i++){
					if (hint2[i] && boss_pref[1]%10!=i) {
						sel2[i] = Instantiate(Resources.Load("Prefabs/pieces/2"+i)) as GameObject;
						
						sel2[i].transform.position=new Vector2(-4.5f, 3.4f-counter*2.5f);
						sel2[i].transform.localScale=sel2[i].transform.localScale*0.53f;
						sel2[i].tag = "2"+i;
						counter ++;
					}
					
				}
				
				counter = 0;
				for (int i=0;i<3;i++){
					if (hint3[i] && boss_pref[2]%10!=i) {
						sel3[i] = Instantiate(Resources.Load("Prefabs/pieces/3"+i)) as GameObject;
						sel3[i].transform.position=new Vector2(-2f, 3.4f-counter*2.5f);
						sel3[i].transform.localScale=sel3[i].transform.localScale*0.53f;
						
						sel3[i].tag = "3"+i;
						counter ++;
					}
					
				}
				counter = 0;
				for (int i=0;i<4;i++){
					if (hint4[i] && boss_pref[3]%10!=i) {
						sel4[i] = Instantiate(Resources.Load("Prefabs/pieces/4"+i)) as GameObject;
						sel4[i].transform.position=new Vector2(0.5f, 3.4f-counter*2.5f);
						sel4[i].transform.localScale=sel4[i].transform.localScale*0.53f;
						sel4[i].tag = "4"+i;
						counter ++;
					}
					
				}
				counter = 0;
				for (int i=0;i<2;i++){
					if (hint5[i] && boss_pref[4]%10!=i) {
						sel5[i] = Instantiate(Resources.Load("Prefabs/pieces/5"+i)) as GameObject;
						sel5[i].transform.position=new Vector2(2.7f, 3.4f-counter*2.5f);
						sel5[i].transform.localScale=sel5[i].transform.localScale*0.47f;
						sel5[i].tag = "5"+i;
						counter ++;
					}
					
				}
				counter = 0;
				for (int i=0;i<3;i++){
					if (hint6[i] && boss_pref[5]%10!=i) {
						sel6[i] = Instantiate(Resources.Load("Prefabs/pieces/6"+i)) as GameObject;
						sel6[i].transform.position=new Vector2(5f, 3.4f-counter*2.5f);
						sel6[i].transform.localScale=sel6[i].transform.localScale*0.47f;
						
						sel6[i].tag = "6"+i;
						counter ++;
					}
					
				}
				
				
			}
			
			//process input and remove the hint option that was selected
			if (current_target != string.Empty) {
				
				selected_hint = current_target;
				int n = int.Parse(current_object.tag);
				Debug.Log(n + " | " + n/10 + " " + n%10);
				switch(n/10){
				case 1:
					
					hint1[n%10]= false;
					
					break;
				case 2:

					
					hint2[n%10]= false;

					break;
				case 3:

					hint3[n%10]= false;

					break;
				case 4:

					hint4[n%10]= false;

					break;
				case 5:

					hint5[n%10]=false;

					break;
				case 6:

					hint6[n%10]= false;

					break;
				}
				
				
				Destroy(current_object);
				hint_ready = true;
				
				
			}
		
		//we flush the options we generated and move on to the next state (hint state)
		}else {
			
			//we destroy any leftovers objects of all six choices
			for (int i=0;i<4;i++){
				Destroy(sel1[i]);
			}
			for (int i=0;i<4;i++){
				Destroy(sel2[i]);
			}
			for (int i=0;i<3;i++){
				Destroy(sel3[i]);
			}
			for (int i=0;i<4;i++){
				Destroy(sel4[i]);
			}
			for (int i=0;i<2;i++){
				Destroy(sel5[i]);
			}
			for (int i=0;i<3;i++){
				Destroy(sel6[i]);
			}
			
			
			
			
			malus_started = false;
			hint_started = false;
			malus_ready = false;
			hint_ready = false;
			SetState(6);
		}
		
		
	}


	int check_errors(int[]boss, int[]intern ){
		int er = 0;
		for (int i=0;i<6;i++){
			if (boss[i]!=intern[i]){
				er = er+1;
			}
		}
		
		bg_info.errors = er;
		
		Debug.Log("ERRORS: " + er);
		return er;
	}
	


	void clearAll (){
		//we destroy any leftovers objects of all six choices
		for (int i=0;i<4;i++){
			Destroy(sel1[i]);
		}
		for (int i=0;i<4;i++){
			Destroy(sel2[i]);
		}
		for (int i=0;i<3;i++){
			Destroy(sel3[i]);
		}
		for (int i=0;i<4;i++){
			Destroy(sel4[i]);
		}
		for (int i=0;i<2;i++){
			Destroy(sel5[i]);
		}
		for (int i=0;i<3;i++){
			Destroy(sel6[i]);
		}
		
	}


	void applyMalus (){

		//we check the selected malus and we apply the ones that were
		for (int i=0; i<4; i++) {

			if (selected_malus[i]) {
				switch (i) {
					
				case 0://hearth's eye
					Camera.main.GetComponent<Blur>().enabled = true;
					break;
				case 1://timer
					time_limit = 40;
					break;
				case 2://past error recapitulation
					clearRecap();
					break;
				case 3://screen savage
					Cursor.visible = false;
					break;
					
				}
				
			}
			
			//we check the deselected and we apply the ones that were not.
			if (!selected_malus[i]) {
				switch (i) {
				case 0:
					Camera.main.GetComponent<Blur>().enabled = false;
					break;
				case 1:
					time_limit = 60;
					break;
				case 2:
					break;
				case 3:
					Cursor.visible = true;
					break;
					
				}
				
			}
			
      }

	}

	void clearMalus () {//this functions clear the malus when the hint phase is exited

		Camera.main.GetComponent<Blur>().enabled = false;
		time_limit = 60;
		Cursor.visible = true;
	}

	void loadDay () {//this function loads the correct day based on the turn

		day = Instantiate(Resources.Load("Prefabs/days/d"+(turn+1))) as GameObject;

	}

	void displayRecap () {//recap of the previous errors
		if (!recap_active) {
			recap_active = true;
			prev = Instantiate(Resources.Load("Prefabs/placeholders/previous_choice")) as GameObject;
			
			prev.transform.position = new Vector3(-6f, -0.5f, 0f);
			prev.transform.localScale = new Vector3(0.7f, 0.5f, 0f);
			
			
			for (int i=0; i<6; i++) {
				recap[i] = Instantiate(Resources.Load("Prefabs/pieces/"+intern_previous_choice[i])) as GameObject;
				recap[i].transform.position = new Vector3(-6f+i*2.3333333f, -1.8f, 0f);
				recap[i].transform.localScale = recap[i].transform.localScale*0.3f;
				recap[i].GetComponent<BoxCollider2D>().enabled = false;
				
			}
			


		}
	}
	void clearRecap () {
		recap_active = false;
		
		Destroy(prev);
		for (int i=0; i<6; i++) {
			Destroy (recap[i]);
		}

	}

	
	
}

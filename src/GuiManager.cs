/*
 * Runs a single-instance menu state machine: iMenuState picks which screen OnGUI draws, and button
 * handlers plus Update's key checks move it between screens. OnGUI also sets Paused and swaps the
 * looping audio clip, with MusicPlay as a guard so each clip is started once; whatever clears
 * MusicPlay lets the next state start its own clip. Update keeps the clock, score, checkpoint and
 * boss-event timers and pushes MusicVolume to the audio source every frame. The difficulty buttons
 * write tuning values into public fields that other objects reach through Instance, which Awake
 * sets.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour
{
	//Game Menus
	public const int MENU_GAMEPLAY = 0;
	public const int MENU_MAINMENU = 1;
	public const int MENU_OPTIONS = 2;
	public const int MENU_PAUSE = 3;
	public const int MENU_CREDITS = 4;
	public const int MENU_ENDGAME_A = 5;
	public const int MENU_SOUND = 6;
	public const int MENU_SOUND2 = 7;
	public const int GAME_OVER = 8;
	public const int CONTROLS = 9; //Reserved for controls display
	public const int MENU_DIFFICULTY = 10;

	//Tutorial boxes
	public const int TUTORIAL1 = 11;
	public const int TUTORIAL2 = 12;

	/// <summary>
	/// Seconds spent on the game-over screen; OnGUI returns to gameplay once it reaches 4 and
	/// resets it to 0.
	/// </summary>
	public float Deathtime = 0;
	//GUI properties
	//backgrounds
	public Rect rectMainBox;
	/// <summary>
	/// Its text is reassigned by every screen before GUI.Box draws it, so no screen inherits
	/// another's title.
	/// </summary>
	public GUIContent gcMainBox;
	public Rect rectMainButton;
	public GUIContent gcMainButton;
	public Rect rectSecondaryButton;
	public GUIContent gcSecondaryButton;
	public Rect rectBgTextureCoords;
	//Pictures
	public Texture2D bmpBackground;	
	public Texture2D Victory;
	public Texture2D Pause;
	public Texture2D Credits;
	public Texture2D GameOver;
	public Texture2D bmpGuruTexture;
	public Texture2D Tutorial1;
	public Texture2D Tutorial2;
	//Sound
	public AudioClip Music; //Current Music
	public AudioClip VictorySFX;
	public AudioClip MainMenuSFX;
	public AudioClip DefaultSFX;
	public AudioClip DeathMusicSFX;
	/// <summary>
	/// True once the current state's clip has been started; the difficulty buttons and the
	/// game-over timeout clear it so the next state calls Play again.
	/// </summary>
	public bool MusicPlay = false;
	//Gameplay vars
	public bool Paused = true;  //Start off in the mainmenu, pause everything, all the time
	
	//Volume Settings
	public float SoundVolume = 0.5f;
	public float MusicVolume = 0.5f;

	//Difficulty settings
	public float AphidWindupThreshold = 1; //For Aphids
	/// <summary>
	/// These defaults match the Knight button's values except TreantWindupThreshold, which is 3
	/// here and 2.5 after pressing Knight.
	/// </summary>
	public int AphidDamageAlter = 10;
	public float BulbSpawnThreshold = 6;
	public float LeafSpeed = .3f; //For LeafMonsters
	public int LeafCountMaxAlter = 3;
	public int LeafDamageAlter = 10;	
	public float AcornLifeTime = 15;
	public float TreantWindupThreshold = 3f;

	//Respawn
	public bool respawn = false;
	public bool CheckPointReached = false;
	public float CheckPointTime = 0;
	/// <summary>
	/// Copy of the player's mana crystal count, refreshed every frame while CheckPointReached is
	/// set.
	/// </summary>
	public int RespawnCrystals = 0;

	//End Game Details
	public int HitCount = 0;
	public int ContinueCount = 0;
	public float GameTime = 0;
	/// <summary>
	/// Kept in 0 to 59 by the rollover in Update; GameTimeMinutes gets the carry.
	/// </summary>
	public int GameTimeSeconds = 0;
	public int GameTimeMinutes = 0;
	public int DifficultyRating = 0;

	//End boss details
	public bool EventFinished = false;
	/// <summary>
	/// Unpaused time since EventFinished was set; at 1.8 seconds both are reset.
	/// </summary>
	public float Downtime = 0;
	/// <summary>
	/// A 1x1 black texture built in Start and stretched over the whole screen as the backdrop
	/// behind each menu.
	/// </summary>
	protected Texture2D bmpBlack;
	public int TotalScore = 0;
	public int BankedScore = 0;
		
	public GUISkin myGuiSkin;

	//Singleton
	private static GuiManager instance;
	
	/// <summary>
	/// Starts on the main menu, which also matches Paused starting true.
	/// </summary>
	public int iMenuState = MENU_MAINMENU;

	public GameObject CurrentEvent;
	public GameObject CurrentCheckpoint;

	/// <summary>
	/// Null until Awake has run; if several instances exist, the last one to wake is returned.
	/// </summary>
	public static GuiManager Instance { 
		get { 
			return instance;     
		}
	}
	
	/// <summary>
	/// Angle in degrees from origin to destination in the x-y plane, z ignored. Example: origin
	/// (0,0), destination (0,-1) gives Atan2(-1,0) = -90, shifted by 360 to 270, so negative angles
	/// are reported counterclockwise from +x.
	/// </summary>
	public static float Get2DAngleFromVectors(Vector3 vOrigin, Vector3 vDest){
		//atan2 returns the angle in radiens
		
		float fTheta = Mathf.Atan2(vDest.y - vOrigin.y, vDest.x - vOrigin.x) * 180/Mathf.PI;
		if (fTheta < 0) fTheta += 360f;
		return fTheta;
	}

	void Awake ()
	{
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		float width = 400f;		
		// A 400x400 box centred on the screen; on 1280x720 it sits at x 440, y 160. It is computed
		// once, so a later resize does not move it.
		rectMainBox = new Rect (Screen.width/2 - width/2, Screen.height/2 - width/2, width, width);

		gcMainBox.text = string.Empty;
		gcMainBox.tooltip = "Awesome Tooltip";
		
		rectMainButton= new Rect(200,200,60,18);
		gcMainButton.text = "Start";
		gcMainButton.tooltip = "Test Tip";
		rectSecondaryButton= new Rect(200,200,60,18);
		gcSecondaryButton.text = "Options";
		gcSecondaryButton.tooltip = "text tips again";
		
		//Don't even have to use textures
		bmpBlack = GuiManager.CreateTexture(Color.black);
		
		// UV rectangle covering the whole texture, used by DrawTextureWithTexCoords so the
		// background is drawn unscaled in texture space.
		rectBgTextureCoords = new Rect(0,0,1,1);

	}
	
	/// <summary>
	/// Unity may call OnGUI several times per frame (layout and repaint events), so the state code
	/// in each case, including the Deathtime accumulation, runs once per call rather than once per
	/// frame.
	/// </summary>
	void OnGUI()
	{
		//Used Unity made guiskin
		GUI.skin = myGuiSkin;
		//Shows the game UI, add to this when we need to
		//Instead of showing the screen ill do each iimage individually here
		switch (iMenuState)
		{
		// The clip is reassigned on every call, but Play and the volume only run when MusicPlay is
		// false, so the music does not restart each frame.
		case MENU_GAMEPLAY:
			respawn = false;
			Paused = false; 
			audio.clip = Music;
			audio.loop = true;
				if(!MusicPlay){
					audio.Play();
					audio.volume = Instance.MusicVolume;
					MusicPlay = true;
				}	
			
				
			break;
		// Unlike the other music cases this sets no volume here; Update applies MusicVolume every
		// frame anyway.
		case MENU_MAINMENU:
			OnGUI_MainMenu();
			Paused = true;
			audio.clip = MainMenuSFX;
			audio.loop = true;
				if(!MusicPlay){
					audio.Play();
					MusicPlay = true;
				}
			break;
		case MENU_OPTIONS:
			OnGUI_OptionsMenu();
			Paused = true;
			break;
		case MENU_PAUSE:
			OnGUI_PauseMenu();
			Paused = true;
			break;
		case MENU_CREDITS:
			OnGUI_Credits();	
			Paused = true;
			break;
		case MENU_ENDGAME_A:
			Paused = true;
			OnGUI_EndGame_A();
			audio.clip = Instance.VictorySFX;
			audio.loop = true;
			// Entering the victory screen mutes sound effects by zeroing SoundVolume.
			SoundVolume = 0;
				if(!MusicPlay){
					audio.Play();
					audio.volume = Instance.MusicVolume;
					MusicPlay = true;
				}
			break;
		case MENU_SOUND:
			OnGUI_Sound();
			Paused = true;
			break;
		case MENU_SOUND2:
			OnGUI_PauseSound();
			Paused = true;
			break;
		// Setting Music to DefaultSFX means the gameplay state entered after the timeout loops
		// DefaultSFX instead of the earlier track.
		case GAME_OVER:
			Paused = true;
			OnGUI_GameOver();
			respawn = true;
			audio.clip = DeathMusicSFX;
			audio.loop = true;
			Music = DefaultSFX;
			if(!MusicPlay){
				audio.Play();
				audio.volume = Instance.MusicVolume;
				MusicPlay = true; //Just sayin'
			}
			Deathtime+= Time.deltaTime;
			if(Deathtime >= 4){
				// Clearing MusicPlay before switching lets the gameplay case start the new Music
				// clip on its next call.
				MusicPlay = false;
				iMenuState = MENU_GAMEPLAY;
				Deathtime = 0;
			}
			break;
		case CONTROLS:
			Paused = true;
			OnGUI_Controls();
			break;
		case MENU_DIFFICULTY:
			OnGUI_DifficultyMenu();
			Paused = true;
			break;
		case TUTORIAL1:
			OnGUI_Tutorial1();
			Paused = true;
			break;
		case TUTORIAL2:
			OnGUI_Tutorial2();
			Paused = true;
			break;
		default:
			//Do nothing, get out
			break;	
		}
	}
	
	void Update()
	{
		// Recomputed every frame, not only at the end. Worked example: 1 continue, 3 minutes, 12
		// hits on difficulty 2 gives (2500 - 100 - 300 - 120) * 2 = 3960. DifficultyRating is 0
		// until a difficulty button is pressed, so the formula stays 0 before then. Arena scores
		// banked in BankedScore are added on top. The result can go negative once the deductions
		// pass 2500.
		TotalScore = (2500 - (ContinueCount * 100) - (GameTimeMinutes * 100) - (HitCount * 10)) *DifficultyRating + BankedScore;
		
		// At most one whole second is moved out of GameTime per frame; with 2.5 waiting, the next
		// two frames add 1 second each and leave 0.5.
		if(GameTime >= 1)
		{
			GameTimeSeconds +=1;
			GameTime -=1;
		}
		
		// An equality test is enough because seconds grow by at most one per frame and are rolled
		// over here at exactly 60.
		if(GameTimeSeconds == 60)
		{
			GameTimeSeconds -=60;
			GameTimeMinutes +=1;
		}
		
		// Pausing freezes this timer, so menus do not eat into the 1.8 second window.
		if(EventFinished == true && !Paused)
		{
			Downtime+= Time.deltaTime;
		}
		
		if(Downtime >= 1.8f)
		{
			Downtime = 0;
			EventFinished = false;
		}
		
		// Applied every frame so slider changes are heard immediately in any state.
		audio.volume = MusicVolume;
		
		// For one second after CheckPointReached is set, the crystal count is re-read from
		// Edward.Instance each frame, then the flag is cleared.
		if(CheckPointReached)
		{
			CheckPointTime+=Time.deltaTime;

			//Get the player's mana crystal count
			RespawnCrystals = Edward.Instance.ManaCrystal;
		}
		if(CheckPointTime >= 1)
		{
			CheckPointTime = 0;
			CheckPointReached = false;
		}
		// The else-if chain tests the state as it was when Update began, so a single key event
		// changes the state at most once here; pause reacts on key down, the main menu on key up.
		if(iMenuState == MENU_MAINMENU)
		{
			if(Input.GetKeyUp(KeyCode.Return))
				iMenuState = MENU_DIFFICULTY;
		}
		else if(iMenuState == MENU_GAMEPLAY)
		{
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.P))
				iMenuState = MENU_PAUSE;
		}
		else if(iMenuState == MENU_PAUSE)
		{
			if(Input.GetKeyDown(KeyCode.Return))
				iMenuState = MENU_GAMEPLAY;
		}
	}
	
	/// <summary>
	/// Draws a black cover, then the background scaled to a square of screen height, then the full
	/// background, before laying out four buttons in the centred box.
	/// </summary>
	protected void OnGUI_MainMenu()
	{
		gcMainBox.text = string.Empty;

		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); //Covering the background first
		GUI.DrawTexture(new Rect(0,0,Screen.height , Screen.height), bmpBackground, ScaleMode.ScaleToFit);
		GUI.DrawTextureWithTexCoords(new Rect(0,0,Screen.width , Screen.height), bmpBackground, rectBgTextureCoords);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();//Makes it to where a set of buttons fire up  next to each other
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();GUILayout.FlexibleSpace();GUILayout.FlexibleSpace();GUILayout.FlexibleSpace();
		GUI.skin = myGuiSkin;
		if (GUILayout.Button ("Start")) {
			print ("Stop pushing my buttons");
			iMenuState = MENU_DIFFICULTY;
		}
		if (GUILayout.Button ("Options")) {
			iMenuState = MENU_OPTIONS;
		}	
		if (GUILayout.Button ("Credits")) {	
			print("Stop pushing my buttons");
			iMenuState =MENU_CREDITS;
		}	
		if (GUILayout.Button ("Controls")) {	
			iMenuState = CONTROLS;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();	
		if(Input.GetKeyUp(KeyCode.Return))
			iMenuState = MENU_GAMEPLAY;  
		
	}
	
	/// <summary>
	/// Resume clears Paused directly; the gameplay case in OnGUI would also clear it on its next
	/// call.
	/// </summary>
	protected void OnGUI_PauseMenu()
	{
		gcMainBox.text = "Paused";
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); 
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Resume")) {
			print ("resume pressed");
			Paused = false;
			iMenuState = MENU_GAMEPLAY;
		}
		
		if (GUILayout.Button("Sound")) {
			iMenuState = MENU_SOUND2;
		}
		if (GUILayout.Button("Reset Game")) {
			iMenuState = MENU_MAINMENU;
			// The state is set to the main menu before scene 0 is reloaded.
			Application.LoadLevel(0);
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Both sliders are clamped to 0 to 1 by HorizontalSlider; MusicVolume reaches the speaker
	/// through Update, SoundVolume is only stored here.
	/// </summary>
	protected void OnGUI_OptionsMenu()
	{
		gcMainBox.text = "Options";
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), Pause); 
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		
		
		//Sound
		SoundVolume = GUILayout.HorizontalSlider(SoundVolume, 0.0f, 1.0f);
		GUILayout.Label("Sound Volume");
		
			MusicVolume = GUILayout.HorizontalSlider(MusicVolume, 0.0f, 1.0f);
			GUILayout.Label("Music Volume");
		
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Return")) {
			iMenuState = MENU_MAINMENU;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();		
	}
	
	/// <summary>
	/// A fixed list of labels with a Return button back to the main menu.
	/// </summary>
	protected void OnGUI_Credits()
	{
		gcMainBox.text = "Citadel of Hope Credits";
		GUI.skin = myGuiSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.Label("Created, Modeled and Composed By Jordan Vale");
		GUILayout.FlexibleSpace();
		GUILayout.Label("Boss Modeling and animation by Riley Stone");
		GUILayout.Label("Logo BY Casey Brook");
		GUILayout.Label("Gui Artwork by Morgan Hale");
		GUILayout.Label("Title picture by: Taylor Reed");
		GUILayout.Label("Sword Model by Jamie Frost");
		GUILayout.Label("Gun Model by Avery Lane");
		GUILayout.Label("Special Thanks to: Quinn Ashford");
		
		
			GUILayout.FlexibleSpace();
			if(GUILayout.Button("Return"))
			{
				print("Stop pushing my buttons");
				iMenuState =MENU_MAINMENU;
			}
		GUILayout.EndArea();
	}
	
	protected void OnGUI_EndGame_A()
	{
		gcMainBox.text = "Victory!!!";
		GUI.skin = myGuiSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		GUI.DrawTextureWithTexCoords(new Rect(0,0,Screen.width , Screen.height), bmpBackground, rectBgTextureCoords);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			GUILayout.FlexibleSpace();
			
			// Only ratings 1 to 4 print a difficulty line; with 0 no line appears.
			if(DifficultyRating == 1)
				GUILayout.Label("DifficultyCleared: Squire");
			if(DifficultyRating == 2)
				GUILayout.Label("DifficultyCleared: Knight");
			if(DifficultyRating == 3)
				GUILayout.Label("DifficultyCleared: Paladin");
			if(DifficultyRating == 4)
				GUILayout.Label("DifficultyCleared: BattleSaint");
				
			GUILayout.Label("Times Hit:  " + HitCount);
			
				GUILayout.Label("Continues used:  " +ContinueCount);
				
				// Seconds are printed without padding, so 3 minutes 5 seconds shows as 3:5.
				GUILayout.Label("ClearTime:  " +(GameTimeMinutes)+":"+GameTimeSeconds);
				
			if(GUILayout.Button("Return"))
			{
				print("Stop pushing my buttons");
				// Reloads scene 0 without changing iMenuState.
				Application.LoadLevel(0);
			}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Same sliders as the options screen, but here the Return button comes before them.
	/// </summary>
	protected void OnGUI_Sound()
	{
		gcMainBox.text = "SoundVolume";
		GUI.skin = myGuiSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		GUI.DrawTextureWithTexCoords(new Rect(0,0,Screen.width , Screen.height), bmpBackground, rectBgTextureCoords);
		GUI.Box (rectMainBox, gcMainBox);
		GUILayout.BeginArea(rectMainBox);

		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Return")) 
			{
				iMenuState = MENU_MAINMENU;
			}
			GUILayout.FlexibleSpace();
			SoundVolume = GUILayout.HorizontalSlider(SoundVolume, 0.0f, 1.0f);
			GUILayout.Label("Sound Volume");
		
			MusicVolume = GUILayout.HorizontalSlider(MusicVolume, 0.0f, 1.0f);
			GUILayout.Label("Music Volume");
		
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Sound screen opened from the pause menu; its Return goes to gameplay rather than back to the
	/// pause menu.
	/// </summary>
	protected void OnGUI_PauseSound()
	{
		gcMainBox.text = "Sound";
		GUI.skin = myGuiSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		GUI.Box (rectMainBox, gcMainBox);
		GUILayout.BeginArea(rectMainBox);
		
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			SoundVolume = GUILayout.HorizontalSlider(SoundVolume, 0.0f, 1.0f);
			GUILayout.Label("Sound Volume");
		
			MusicVolume = GUILayout.HorizontalSlider(MusicVolume, 0.0f, 1.0f);
			GUILayout.Label("Music Volume");
		
			if (GUILayout.Button("Return")) {
				iMenuState = MENU_GAMEPLAY;
			}	
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
	}
	
	/// <summary>
	/// Has no buttons; leaving this screen happens only through the 4 second Deathtime timer in
	/// OnGUI.
	/// </summary>
	protected void OnGUI_GameOver()
	{
		gcMainBox.text = "GameOver";
		GUI.skin = myGuiSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); 
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), GameOver);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
				GUILayout.Label("You Have died", GUI.skin.GetStyle("Header"));
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	protected void OnGUI_Controls()
	{
		gcMainBox.text = "Controls";
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); 
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), Pause); 
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		
		GUILayout.FlexibleSpace();
		GUILayout.Label("WASD or arrow keys to move");
		GUILayout.Label("Z or Space bar to attack");
		GUILayout.Label("X or E to cast frost bolt, when unlocked");
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("Return")) {
			print("Stop pushing my buttons");
			iMenuState =MENU_MAINMENU;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Four image-only buttons whose look comes from named skin styles. On 1280x720 each is
	/// 320x128, at x 300, 350, 400 and 450 and y 55, 155, 255 and 355. Each press sets
	/// DifficultyRating, which scales TotalScore, overwrites every tuning field, switches to
	/// gameplay and clears MusicPlay so the gameplay music starts.
	/// </summary>
	protected void OnGUI_DifficultyMenu()
	{
		gcMainBox.text = "Select Difficulty";
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack);
		
		if(GUI.Button(new Rect(300 /*Size of my screen x/ 2*/,
						 Screen.height/*y/2*/ - 25 - Screen.width/2, /*0-which ever is smaller*/
						 Screen.width/4/*size in the x*/,
						 Screen.width/10 /*size in the y*/), 
						 string.Empty, 
						 GUI.skin.GetStyle("SquireButton")))/*Style, can be found in GUI skins*/
		{
			DifficultyRating = 1;
			BulbSpawnThreshold = 8;
			AphidDamageAlter = 5;
			AphidWindupThreshold = 2;
			LeafSpeed = 0.2f;
			LeafCountMaxAlter = 2;
			LeafDamageAlter = 5;
			iMenuState = MENU_GAMEPLAY;
			AcornLifeTime = 10f;
			TreantWindupThreshold = 3f;
			MusicPlay = false;
		}
		if(GUI.Button(new Rect(350 /*Size of my screen x/ 2*/,
						 Screen.height + 75 - Screen.width/2, /*0-which ever is smaller*/
						 Screen.width/4/*size in the x*/,
						 Screen.width/10 /*size in the y*/), 
						 string.Empty, 
						 GUI.skin.GetStyle("KinghtButton")))/*Style, can be found in GUI skins*/
		{
			DifficultyRating = 2;
			BulbSpawnThreshold = 6;
			AphidDamageAlter = 10;
			AphidWindupThreshold = 1f;
			LeafSpeed = 0.3f;
			LeafCountMaxAlter = 3;
			LeafDamageAlter = 10;
			iMenuState = MENU_GAMEPLAY;
			AcornLifeTime = 15f;
			TreantWindupThreshold = 2.5f;
			MusicPlay = false;
		}
		if(GUI.Button(new Rect(400 /*Size of my screen x/ 2*/,
						 Screen.height + 175 - Screen.width/2, /*0-which ever is smaller*/
						 Screen.width/4/*size in the x*/,
						 Screen.width/10 /*size in the y*/), 
						 string.Empty, 
						 GUI.skin.GetStyle("Paladin Button")))/*Style, can be found in GUI skins*/
		{
			DifficultyRating = 3;
			BulbSpawnThreshold = 5;
			AphidDamageAlter = 20;
			AphidWindupThreshold = .5f;
			LeafSpeed = 0.4f;
			LeafCountMaxAlter = 4;
			LeafDamageAlter = 20;
			iMenuState = MENU_GAMEPLAY;
			AcornLifeTime = 25f;
			TreantWindupThreshold = 2f;
			MusicPlay = false;
		}
		if(GUI.Button(new Rect(450 /*Size of my screen x/ 2*/,
						 Screen.height + 275 - Screen.width/2, /*0-which ever is smaller*/
						 Screen.width/4/*size in the x*/,
						 Screen.width/10 /*size in the y*/), 
						 string.Empty, 
						 GUI.skin.GetStyle("BattleSaint")))/*Style, can be found in GUI skins*/
		{
			DifficultyRating = 4;
			BulbSpawnThreshold = 4;
			AphidDamageAlter = 34;
			AphidWindupThreshold = .15f;
			LeafSpeed = 0.5f;
			LeafCountMaxAlter = 5;
			LeafDamageAlter = 34;
			iMenuState = MENU_GAMEPLAY;
			AcornLifeTime = 40f;
			TreantWindupThreshold = 1.5f;
			MusicPlay = false;
		}
	}
	
	/// <summary>
	/// Full-screen tutorial image with a Return button that resumes gameplay; Tutorial2 below works
	/// the same way with its own image.
	/// </summary>
	protected void OnGUI_Tutorial1()
	{
		gcMainBox.text = string.Empty;

		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); //Covering the background first
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), Tutorial1);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();//Makes it to where a set of buttons fire up  next to each other
		GUILayout.FlexibleSpace();
		if (GUILayout.Button ("Return")) {
			iMenuState = MENU_GAMEPLAY;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		
	}
	
	protected void OnGUI_Tutorial2()
	{
		gcMainBox.text = string.Empty;

		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), bmpBlack); //Covering the background first
		GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height), Tutorial2);
		GUI.Box (rectMainBox, gcMainBox);
		
		GUILayout.BeginArea(rectMainBox);
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();//Makes it to where a set of buttons fire up  next to each other
		GUILayout.FlexibleSpace();
		if (GUILayout.Button ("Return")) {
			iMenuState = MENU_GAMEPLAY;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Plays the audio source's current clip and spawns the FireBurst resource at the screen
	/// centre, on the main camera's near clip plane, using this object's rotation.
	/// </summary>
	private void GuiExplode() //Use to bring up Gui Elements, but not for gameplay
	{
		Vector3 StartPoint = Camera.main.ScreenToWorldPoint(new 
		Vector3(Screen.width/2, Screen.height/2, Camera.main.nearClipPlane));
		
		audio.Play();
        Instantiate(Resources.Load("FireBurst"), StartPoint, transform.rotation);
	}
	
	/// <summary>
	/// Builds a new 1x1 ARGB32 texture without mipmaps; Apply uploads the pixel and Repeat wrapping
	/// keeps the colour solid when it is stretched. Every call allocates a fresh texture.
	/// </summary>
	public static Texture2D CreateTexture(Color myColor)
	{
		Texture2D TempTexture = new Texture2D(1,1, TextureFormat.ARGB32, false);
		TempTexture.wrapMode = TextureWrapMode.Repeat;
		TempTexture.SetPixel(0,0,myColor);
		TempTexture.Apply ();
	
		return TempTexture;
	}
}

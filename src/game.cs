/*
 * Holds the level's shared state in statics that other scripts read and write: walls left, balls
 * left, win and loss flags, scores and help. Awake and Start reset it for each loaded scene,
 * Update decides win or loss once the ball is at rest, and OnGUI draws the scores and the end
 * screens whose buttons save best scores and load the next, the same or the menu scene.
 */
using UnityEngine;
using System.Collections;

public class game : MonoBehaviour {

	public GUISkin gSkin;
	float WinTime;
	float LooseTime;
	public static int startAngle;
	public static int wallNo;
	public int ballsPerLevel;
	public int CurrLevel;
	private bool showPreview;
	public static int triggerBackgroundMove;
	bool levelLoad;
	
	public static bool gameOver;
	public static bool levelWon;
	
	public static bool check;//wait game to execute the last four shots ;)	
	
	public static int level;
	
	public static int CurrentLevel;
	
	public static int ballsLeft;
	
	public Texture2D helpImg;
	public static bool gameHelp;
	
	
	int nextLevel;
	//Cannot convert Int to Stirng, so make the conversions 
	public string nextLevelString;
	
	public GameObject kamera;
	public GameObject JukeGO;
	public AudioClip LevelWonClip;
	public AudioClip LevelFailedClip;
	public bool soundplayed;
	
	public string CurrLevelString;
	
	int brojac=0;
	string brojacString;
	
	public static int TotalScore =0;
	
	
	void Awake() {
		startAngle = 0;
		gameOver = false;
		levelWon = false;
		check = false;
		// level trails the inspector's CurrLevel by one, while CurrentLevel copies it so static
		// readers can see the scene's number.
		level = CurrLevel-1;
		WinTime = 0;
		LooseTime = 0;
		ballsLeft= ballsPerLevel;
		
		CurrentLevel = CurrLevel;
		
	}
	void Start () {
		gameOver = false;
		levelWon = false;
		GameObject[] arrayWalls=GameObject.FindGameObjectsWithTag("wall");
		soundplayed =false;
		WinTime =0;
		LooseTime =0;
		// wallNo starts as the count of objects tagged wall, and the level counts as won once it
		// reaches zero.
		wallNo = arrayWalls.Length;
		
		if (CurrentLevel==1){
		gameHelp=true;
		}
		else
			gameHelp=false;
		
		loadTotalScore(); 
	startAngle = 0;	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (gameOver == false && levelWon == false)
		{
			
			// With no balls left and the ball at rest, check is raised at once so neither this
			// branch nor the line below runs again, and the verdict waits nine seconds in
			// CheckWithDelay.
			if (ballsLeft == 0)
				if (check == false && levelWon == false && ball.isMoving == false)
				{
				 	check = true;
			
					//wait four shots before chekcking is levelcompleted.. & is game over..
					StartCoroutine(  CheckWithDelay() );
				}
			
			if (check == false && gameOver == false && levelWon == false && ball.isMoving == false) CheckWon();
		}
	
	}
	
	IEnumerator CheckWithDelay()
	{
        yield return new WaitForSeconds(9);
        CheckWon ();
    }
	
	/// <summary>
	/// Before check is set, a missing win leaves the level open; once it is set, any wall still
	/// standing ends the game.
	/// </summary>
	public void CheckWon()
	{ 
		//checking if all four ball shots are executed
		if (check==false)
		{
			if (wallNo == 0)
				levelWon =true;
		}
		else{
				if (wallNo == 0)
				levelWon = true; 
				else
				gameOver = true;
			}
		}
	
		


	 void OnGUI()
	{
				
		GUI.skin = gSkin;

	 	// The GUI is laid out in a 720x540 space and scaled to the screen, for example by 2 on
	 	// both axes at 1440x1080.
	 	GUI.matrix = Matrix4x4.Scale (new Vector3 (Screen.width/720.0f, Screen.height/540.0f, 1.0f));
		 
        // Each score is drawn twice, the dark copy one pixel right and three down beneath the
        // white one, so it reads as an outline.
        GUI.Label(new Rect(2, 40, 100, 39), ""+wall.CurrentScore,"ScoreBlack");
        GUI.Label(new Rect(1, 37, 100, 39), ""+wall.CurrentScore,"ScoreWhite");
		
        GUI.Label(new Rect(2, 5, 100, 39), ""+TotalScore,"Total_blue");
        GUI.Label(new Rect(1, 2, 100, 39), ""+TotalScore,"Total_white");
		
		if (gameOver){
					
					// soundplayed limits the camera lift, the fail clip and the music stop to the
					// first GUI pass after losing, since OnGUI can run several times a frame.
					if (soundplayed==false){
						Vector3 cp = kamera.transform.position;
						cp.y += 6;
						kamera.transform.position = cp;
						
							kamera.audio.PlayOneShot(LevelFailedClip);
							var music = JukeGO.GetComponent("Jukebox");
							music.SendMessage("Stop");
							soundplayed = true;
					}
			
        	GUI.Label(new Rect(137,200,450,100), "", "failed");
			cam.FreezeCam=true;
			
			drew_end_level.playSad = true;
			dan_end_level.playHappy = true;
        		if (GUI.Button(new Rect(226,310,256,66),"","retry"))
				{
					drew_end_level.playSad = false;
					drew_end_level.playHappy = false;
					dan_end_level.playHappy = false;
					dan_end_level.playSad = false;
					wall.CurrentScore = 0;
					levelLoad = true;
					gameOver = false;
					scoop.limitAngle = 0;
					
					Application.LoadLevel(Application.loadedLevel);
				}
        }
		
		
		if (levelLoad == false && levelWon == true) {
			
				if (soundplayed==false)
				{
					kamera.audio.PlayOneShot(LevelWonClip);
					Vector3 cp = kamera.transform.position;
					cp.y += 8;
					kamera.transform.position = cp;
					drew_end_level.playHappy = true;
					dan_end_level.playSad = true;
					var music = JukeGO.GetComponent("Jukebox");
					music.SendMessage("Stop");
					soundplayed = true;
					}
			// Levels below 20 offer the next level; at 20 or above the complete screen appears
			// instead.
			if (CurrentLevel<20){
        				GUI.Label(new Rect(137,200,450,100), "", "clear");
						cam.FreezeCam=true;
						
							if (GUI.Button(new Rect(226,310,256,66), "","nextlevel")){
								cam.FreezeCam=false;
						level++; ///easy to set level
						scoop.limitAngle = 0;
						levelLoad = true;
						//calculate next level
						nextLevel = CurrentLevel +1;
						drew_end_level.playHappy = false;
						dan_end_level.playSad = false;
						
						//add score to each level
						CurrLevelString = CurrentLevel.ToString();
						
						// PlayerPrefs.GetInt gives 0 for a missing key, so a level's first
						// positive score is stored, and later scores replace it only when higher.
						if ((PlayerPrefs.GetInt(CurrLevelString)) < wall.CurrentScore)
							PlayerPrefs.SetInt(CurrLevelString,wall.CurrentScore);
						
						// The score is cleared only after it is saved; below, clearing level 3
						// with a stored Highest Level of 3 or less raises it to 4.
						wall.CurrentScore = 0;
						//if level is lower then saved level, keep the saved level
						//if level is higher, save the new level
						if (CurrentLevel >=PlayerPrefs.GetInt("Highest Level"))
						PlayerPrefs.SetInt("Highest Level", nextLevel);
						
						// loadNextLevel loads the scene named by this string, so it has to be set
						// first; after level 3 it is "4".
						nextLevelString = nextLevel.ToString();
						
						loadNextLevel();
					}
				}
				else{
							GUI.Label(new Rect(155,128,410,250), "", "gcomplete");
				
							if (GUI.Button(new Rect(226,310,256,65), "","playagain"))
								{
									// Destroy takes effect at the end of the frame, so the saving
									// and resets below still run before the menu loads.
									Destroy(gameObject);
									CurrLevelString = CurrentLevel.ToString();
									if ((PlayerPrefs.GetInt(CurrLevelString)) < wall.CurrentScore)
										PlayerPrefs.SetInt(CurrLevelString,wall.CurrentScore);
									wall.CurrentScore = 0;
									TotalScore = 0;
									drew_end_level.playSad = false;
									drew_end_level.playHappy = false;
									dan_end_level.playHappy = false;
									dan_end_level.playSad = false;
									Application.LoadLevel("MainMenu");
			
								}
					}

		}
		
		if (gameHelp ==true)
		{ 
		 GUI.DrawTexture(new Rect(158,60,400,420), helpImg,ScaleMode.ScaleToFit, true, 0.8f); 
			
			if (GUI.Button(new Rect(295,390,128,64), "","close"))
				gameHelp = false;
		}
		
		}
		
	public void ResetGame(){	
		gameOver = false;
		levelWon = false;
		check = false;
		startAngle = 0;
		GameObject[] arrayWalls=GameObject.FindGameObjectsWithTag("wall");
		wallNo = arrayWalls.Length;
		ballsLeft= ballsPerLevel;
		wall.CurrentScore = 0;
		levelLoad = false;
		drew_end_level.playSad = false;
		drew_end_level.playHappy = false;
		dan_end_level.playHappy = false;
		dan_end_level.playSad = false;
		scoop.limitAngle = 0;
		ForceSlider.SliderShow = 30;
		
		}
		
	void loadTotalScore(){
		TotalScore = 0;
		// Sums the stored best scores under keys 1 to 20, and levels with no key add nothing.
		for (brojac=1;brojac<=20;brojac++){
			
			
			brojacString = brojac.ToString();
			
			if (PlayerPrefs.HasKey(brojacString))
				TotalScore = TotalScore + PlayerPrefs.GetInt(brojacString);
			
		}
		
	}

	void loadNextLevel()
	{
		
		
		
			Application.LoadLevel(nextLevelString);
			
}
}

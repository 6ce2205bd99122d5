/*
 * Draws the main menu with Unity's immediate-mode GUI and switches between three screens (main,
 * options and the level grid) using boolean flags. Start marks the first level as unlocked, makes
 * sure one music player exists and stores it in a static field. On every OnGUI call, startScale
 * multiplies the layout sizes by uiScale before drawing, and endScale divides them back
 * afterwards. Volume and bloom settings go through PlayerPrefs and the shared static flags on
 * Controller, so the pause menu can read and change them.
 */
using UnityEngine;

public class Menu1 : MonoBehaviour {
	/// <summary>
	/// Both volumes use a 0–100 scale. They are static so the pause menu edits the same values, and
	/// OnGUI reloads them from PlayerPrefs on every call.
	/// </summary>
	public static float musicSlider = 0f;
	public static float soundSlider;
	
	/// <summary>
	/// This is static so Pause can scale its GUI by the same factor. startScale overwrites both
	/// components with uiScale on every OnGUI call.
	/// </summary>
	public static Vector2 scale = new Vector2(1.2f, 1.2f);
	public float buttonWidth = 200f;
	public float buttonHeight;
	public float spacing;
	public float fontSize = 12f;
	public float uiScale = 1f;
	public static MusicPlayer music;
	
	public float levelButton = 64f;
	
	public float areaWidth;
	public float areaHeight;
	public Camera cam;
	public GUISkin skin;
	public AudioClip buttonSound;
	/// <summary>
	/// Starts from the shared Controller.BLOOM flag. Update applies this local copy to the camera's
	/// FastBloom component every frame.
	/// </summary>
	private bool toggleBloom = Controller.BLOOM;
	public MusicPlayer m;
	public Controller c;
	/// <summary>
	/// Each button clears one flag and sets another, and Start sets main, so one screen is drawn at
	/// a time. OnGUI checks main, then options, then play.
	/// </summary>
	private bool options = false;
	private bool main = false;
	private bool play = false;
	Vector2 scrollPlay = new Vector2(0,0);
	
	// Use this for initialization
	void Start () {
		// The level grid enables only levels whose key holds "done", so this keeps button 1
		// clickable even on a first run.
		PlayerPrefs.SetString("Level"+1,"done");
		Controller.PAUSE = false;
		c.b = null;
		areaWidth = Screen.width/2;
		areaHeight = Screen.height;
		main = true;
		// Reuses a music player already in the scene under its clone name, or spawns one from the
		// prefab m. Either way, the static music field ends up pointing at it for both menus.
		if (!GameObject.Find("MusicPlayer(Clone)")) {
			Instantiate(m);
			music = FindObjectOfType<MusicPlayer>();
		}else {
			music = FindObjectOfType<MusicPlayer>();
		}
			
	}
	
	void Update () {
		cam.GetComponent<FastBloom>().enabled = toggleBloom;
	}
	
	void OnGUI() {
		// Must be paired with endScale at the end of this method. Otherwise the size fields would
		// be multiplied again on every GUI event.
		startScale();
		
		// A key that has never been saved reads as 0, so both volumes stay silent until a slider
		// is moved.
		musicSlider = PlayerPrefs.GetFloat("musicSound");
		soundSlider = PlayerPrefs.GetFloat("sfxSound");
		// Converts the 0–100 slider value to Unity's 0–1 volume range, so 75 becomes 0.75.
		music.audio.volume = musicSlider/100;
		AudioListener.volume = soundSlider/100;
		
		if (main) {
			GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("Play",GUILayout.MaxHeight(buttonHeight),GUILayout.MaxWidth(buttonWidth))){
							main = false;
							play = true;
							GetComponent<AudioSource>().PlayOneShot(buttonSound);
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(spacing);
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("Options",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
							main = false;
							options = true;
							GetComponent<AudioSource>().PlayOneShot(buttonSound);
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(spacing);
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("Exit",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
							GetComponent<AudioSource>().PlayOneShot(buttonSound);
							Application.Quit();
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		} else if (options) {
			GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
				GUILayout.BeginVertical();
					GUILayout.FlexibleSpace();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.BeginVertical();
						GUILayout.Label("Sound FX", GUILayout.Height(26*scale.x));
						// Reading the stored value just before the slider and writing it just
						// after makes a drag persist immediately through PlayerPrefs.
						soundSlider = PlayerPrefs.GetFloat("sfxSound");
						soundSlider = GUILayout.HorizontalSlider(soundSlider, 0, 100,GUILayout.MaxWidth(Screen.width/3));
						AudioListener.volume = soundSlider/100;
						PlayerPrefs.SetFloat("sfxSound",soundSlider);
						GUILayout.EndVertical();
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(spacing);
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.BeginVertical();
							GUILayout.Label("Music", GUILayout.Height(26*scale.x));
							musicSlider = PlayerPrefs.GetFloat("musicSound");
							musicSlider = GUILayout.HorizontalSlider(musicSlider, 0, 100,GUILayout.MaxWidth(Screen.width/3));
							music.audio.volume = musicSlider/100;
							// Stops AudioListener.volume, which the Sound FX slider drives, from
							// also scaling the music.
							music.audio.ignoreListenerVolume = true;
							PlayerPrefs.SetFloat("musicSound",musicSlider);
							GUILayout.Space(spacing);
							GUILayout.BeginHorizontal();
							GUILayout.Label("Bloom", GUILayout.Height(26*scale.x), GUILayout.MaxWidth(60));
							toggleBloom = GUILayout.Toggle(toggleBloom, string.Empty,GUILayout.MaxWidth(26*scale.x));
							// The sound and the write to the shared flag happen only on the call
							// where the toggle actually changes.
							if(toggleBloom != Controller.BLOOM) {
								GetComponent<AudioSource>().PlayOneShot(buttonSound);
								Controller.BLOOM = toggleBloom;
							}
							GUILayout.EndHorizontal();
						GUILayout.EndVertical();
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(spacing);
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("Back",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
							options = false;
							main = true;
							GetComponent<AudioSource>().PlayOneShot(buttonSound);
						}
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		} else if (play) {
			// At this point areaWidth is half the screen width times the scale, so subtracting
			// half of it from the screen centre centres the grid horizontally.
			GUILayout.BeginArea(new Rect(Screen.width/2-areaWidth/2,100,areaWidth,Screen.height-160));
				scrollPlay = GUILayout.BeginScrollView(scrollPlay);
				// Ten rows of five buttons give levels 1 to 50. Level number is i*5+j, so row i=2
				// and column j=3 gives level 13.
				for(int i = 0; i < 10; i++) {
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					for(int j = 1; j <= 5; j++) {
						// A missing key reads as an empty string, so a level stays disabled until
						// its key is set to "done".
						GUI.enabled = PlayerPrefs.GetString("Level"+(i*5+j)).Equals("done");
						if(GUILayout.Button((System.String.Empty+(i*5+j)),GUILayout.Width(levelButton),GUILayout.Height(levelButton))) {
							c.b = null;
							Controller.PAUSE = false;
							GetComponent<AudioSource>().PlayOneShot(buttonSound);
							Application.LoadLevel("Level"+(i*5+j));
						}
						// Reset after each button so later controls, including Back, are not
						// greyed out.
						GUI.enabled = true;
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(spacing);
				}
				GUILayout.EndScrollView();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if(GUILayout.Button("Back",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
						play = false;
						main = true;
						GetComponent<AudioSource>().PlayOneShot(buttonSound);
					}
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			GUILayout.FlexibleSpace();
		}
		endScale();
	}
	
	/// <summary>
	/// Scales the layout fields in place. For example, with uiScale 1.5, buttonWidth 200 becomes
	/// 300, and the button font size becomes (12+3)*1.5 = 22.5, truncated to 22.
	/// </summary>
	void startScale() {
		scale.x = uiScale;
		scale.y = uiScale;
		GUI.skin = skin;
		buttonHeight *= scale.y;
		buttonWidth *= scale.x;
		levelButton *= scale.x;
		areaWidth *= scale.x;
		areaHeight *= scale.y;
		GUI.skin.button.fontSize = (int)((fontSize+3)*scale.y);
		GUI.skin.label.fontSize = (int)(fontSize*scale.y);
	}
	
	/// <summary>
	/// Divides the size fields by the same factor used in startScale, so 300 goes back to 200
	/// before the next GUI event.
	/// </summary>
	void endScale() {
		GUI.skin = skin;
		buttonHeight /= scale.y;
		buttonWidth /= scale.x;
		levelButton /= scale.x;
		areaWidth /= scale.x;
		areaHeight /= scale.y;
		GUI.skin.button.fontSize = (int)((fontSize+3)/scale.y);
		GUI.skin.label.fontSize = (int)(fontSize/scale.y);
	}
}

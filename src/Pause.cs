/*
 * Runs an in-game pause button drawn as a sprite, plus the pause overlay menu drawn with Unity's
 * GUI. Update fades the sprite by mouse hover, and clicking it toggles pause by saving
 * Time.timeScale and setting it to zero, then restoring it on resume. The public pause and unpause
 * methods do the same from other code. While paused, OnGUI shows either the main pause buttons or
 * an options screen, scaled by Menu1.scale around the screen centre. The options screen edits
 * Menu1's static volumes and the shared Controller.BLOOM flag.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public float spacing;
	public float buttonHeight;
	public float buttonWidth;
	
	public Camera cam;
	public GUISkin skin;
	public AudioClip buttonSound;
	/// <summary>
	/// Local copy of the bloom setting. Update applies Controller.BLOOM itself rather than this
	/// field.
	/// </summary>
	private bool toggleBloom = Controller.BLOOM;
	
	private bool options = false;
	private bool main = false;
	private bool paused = false;
	/// <summary>
	/// The time scale in effect before pausing, restored by every resume path.
	/// </summary>
	private float oldTimeScale;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		cam.GetComponent<FastBloom>().enabled = Controller.BLOOM;
		// Converts the mouse position to world space so the sprite's 2D collider can test it.
		if(transform.collider2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition))) {
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);
			// Update keeps running when Time.timeScale is zero, so the same click on the sprite
			// can also resume.
			if(Input.GetMouseButtonUp(0))
			{
				if(!paused) {
					paused = true;
					oldTimeScale = Time.timeScale;
					Time.timeScale = 0;
					main = true;
				}else {
					paused = false;
					Time.timeScale = oldTimeScale;
					main = false;
				}
			}
		} else {
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.4f);
		}
	}
	
	/// <summary>
	/// Does the same as clicking the sprite while unpaused, but unconditionally.
	/// </summary>
	public void pause(){
		paused = true;
		oldTimeScale = Time.timeScale;
		Time.timeScale = 0;
		main = true;
	}
	
	/// <summary>
	/// Returns early when not paused, so oldTimeScale is never written back without a prior pause.
	/// </summary>
	public void unpause() {
		if(!paused)
			return;
		paused = false;
		Time.timeScale = oldTimeScale;
		main = false;
	}
	
	void OnGUI() {
		GUI.skin = skin;
		// Publishes the pause state to the shared Controller flag on every GUI call.
		Controller.PAUSE = paused;
		if(paused) {
			// Scales all of the GUI drawn below by the main menu's factor, around the centre of
			// the screen.
			GUIUtility.ScaleAroundPivot(Menu1.scale, new Vector2((Screen.width/2),(Screen.height/2)));
			if (main) {
				GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.BeginVertical();
							GUILayout.FlexibleSpace();
							if(GUILayout.Button("Continue",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))){
								main = false;
								paused = false;
								Time.timeScale = oldTimeScale;
							}
							GUILayout.Space(spacing);
							if(GUILayout.Button("Options",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
								main = false;
								options = true;
							}
							GUILayout.Space(spacing);
							if(GUILayout.Button("Exit",GUILayout.Height(buttonHeight),GUILayout.Width(buttonWidth))) {
								Controller.PAUSE = false;
								// Time.timeScale is global and survives a scene load, so it is
								// restored first to stop the menu scene from starting frozen.
								Time.timeScale = oldTimeScale;
								Application.LoadLevel("Menu");
							}
							GUILayout.FlexibleSpace();
						GUILayout.EndVertical();
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
				GUILayout.EndArea();
			} else if(options) {
				// Uses Menu1's static values directly, so these sliders share state with the main
				// menu's options screen.
				Vector2 scale = Menu1.scale;
				GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
					GUILayout.BeginVertical();
						GUILayout.FlexibleSpace();
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							GUILayout.BeginVertical();
							GUILayout.Label("Sound FX", GUILayout.Height(26*scale.x));
							Menu1.soundSlider = GUILayout.HorizontalSlider(Menu1.soundSlider, 0, 100,GUILayout.MaxWidth(Screen.width/3));
							AudioListener.volume = Menu1.soundSlider/100;
							GUILayout.EndVertical();
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
						GUILayout.Space(spacing);
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							GUILayout.BeginVertical();
								GUILayout.Label("Music", GUILayout.Height(26*scale.x));
								Menu1.musicSlider = GUILayout.HorizontalSlider(Menu1.musicSlider, 0, 100,GUILayout.MaxWidth(Screen.width/3));
								Menu1.music.audio.volume = Menu1.musicSlider/100;
								// Keeps the Sound FX slider's listener volume from also scaling
								// the music.
								Menu1.music.audio.ignoreListenerVolume = true;
								GUILayout.Space(spacing);
								GUILayout.BeginHorizontal();
								GUILayout.Label("Bloom", GUILayout.Height(26*scale.x), GUILayout.MaxWidth(60));
								toggleBloom = GUILayout.Toggle(toggleBloom, string.Empty,GUILayout.MaxWidth(26*scale.x));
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
			}
		}
		
	}
}

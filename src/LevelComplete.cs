/*
 * Shows the end-of-level menu once every Goal in the scene is done. Start builds the current and
 * next scene names from the digits of the loaded scene's name. Update then sets complete and calls
 * unpause on the Pause object each frame. OnGUI draws a label with Again, Menu and Next buttons
 * that load those scenes.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public GUISkin skin;
    public string thisLevel, nextLevel;
    public bool complete;
    public float buttonHeight, buttonWidth;
    public GUIStyle style;

	// Use this for initialization
	void Start ()
    {
        // From "Level3" this gives "Level3" and "Level4"; a name with no digits makes int.Parse
        // throw.
        thisLevel = "Level" + int.Parse(stripNonNumerics(Application.loadedLevelName));
        nextLevel = "Level" + (int.Parse(stripNonNumerics(Application.loadedLevelName)) + 1);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A scene with no Goal never returns here, so it completes at once.
        foreach(Goal g in FindObjectsOfType<Goal>())
            if (!g.done)
                return;

        complete = true;
        GameObject.Find("Pause").GetComponent<Pause>().unpause();
	}

    void OnGUI()
    {
        foreach (Goal g in FindObjectsOfType<Goal>())
            if (!g.done)
                return;


        if (complete)
        {
            GUI.skin = skin;
            // The sizes are scaled only for this call and divided back at the end, so repeated
            // OnGUI calls do not compound them.
            this.buttonHeight *= Menu1.scale.y;
            this.buttonWidth *= Menu1.scale.x;

            complete = true;
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height - 100));
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.Label("Complete", style);
            GUILayout.EndHorizontal();
            GUILayout.Space(30f);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if (GUILayout.Button("Again", GUILayout.Height(buttonHeight), GUILayout.Width(buttonWidth)))
                Application.LoadLevel(thisLevel);

            if (GUILayout.Button("Menu", GUILayout.Height(buttonHeight), GUILayout.Width(buttonWidth)))
                Application.LoadLevel("Menu");

            if (GUILayout.Button("Next", GUILayout.Height(buttonHeight), GUILayout.Width(buttonWidth)))
                Application.LoadLevel(nextLevel);

            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
            // The next level's key is stored as "done" on every GUI call while the menu shows.
            PlayerPrefs.SetString(nextLevel, "done");

            this.buttonHeight /= Menu1.scale.y;
            this.buttonWidth /= Menu1.scale.x;
        }
    }
    string stripNonNumerics(string inputString)
    {
        string retVal = string.Empty;
        for (int i = 0; i < inputString.Length; i++)
        {
            string character = inputString.Substring(i, 1); int numVal;
            if (int.TryParse(character, out numVal))
            {
                retVal += character;
            }
        }
        return retVal;
    }
} // Class LevelComplete

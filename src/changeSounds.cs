/*
 * A selector that, when clicked, loads its nine clips into the piano components on key1 to key9.
 * It then darkens its own sprite and lightens any other active selector, so only one shows as
 * pressed.
 */
using UnityEngine;

public class changeSounds : MonoBehaviour
{
    public AudioClip[] sounds;

    bool act;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
 
    void OnMouseDown()
    {
        // An active selector ignores clicks, so act is false whenever the code below runs.
        if (act)
            return;

        // sounds needs at least nine clips, and every key object must exist.
        GameObject.Find("key1").GetComponent<piano>().sound = sounds[0];
        GameObject.Find("key2").GetComponent<piano>().sound = sounds[1];
        GameObject.Find("key3").GetComponent<piano>().sound = sounds[2];
        GameObject.Find("key4").GetComponent<piano>().sound = sounds[3];
        GameObject.Find("key5").GetComponent<piano>().sound = sounds[4];
        GameObject.Find("key6").GetComponent<piano>().sound = sounds[5];
        GameObject.Find("key7").GetComponent<piano>().sound = sounds[6];
        GameObject.Find("key8").GetComponent<piano>().sound = sounds[7];
        GameObject.Find("key9").GetComponent<piano>().sound = sounds[8];

        

        act = !act;

        if (act)
            GetComponent<SpriteRenderer>().color *= 0.8f;
        else
            GetComponent<SpriteRenderer>().color /= 0.8f;

        foreach (changeSounds temp in FindObjectsOfType<changeSounds>())
        {
            // Instance IDs tell this selector apart from the others found.
            if (temp.gameObject.GetInstanceID() != this.gameObject.GetInstanceID() && temp.act == true)
            {
                temp.GetComponent<SpriteRenderer>().color /= 0.8f;
                temp.act = false;
            }
        }
    }
} // Class changeSounds

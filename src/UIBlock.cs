/*
 * A tray slot holding a stored Block, run through tick by UIController. Each tick pins the block
 * to the slot and brightens the slot while the cursor is over it. Pressing on the slot while no
 * block is dragged hands the block back to the cursor and removes the slot. Update also clears the
 * slot once its block is destroyed.
 */
using UnityEngine;

public class UIBlock : MonoBehaviour {
    public Camera cam;
    public Block block;
    public UIController control;

    private bool mouseDown;
    public Controller c;
    

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        if (block == null)
        {
            control.remove(this);
            Destroy(gameObject);
        }
	}

    public void tick()
    {
        if (Controller.PAUSE)
            return;

        if (Input.GetMouseButtonDown(0))
            mouseDown = true;
        if (Input.GetMouseButtonUp(0))
            mouseDown = false;


        if (mouseDown && transform.collider2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition)))
            if (c.b == null)
            {
                c.b = block;
                block.setPicked(true);
                block.collider2D.enabled = true;
                // Doubling undoes the halving UIController applied when the block was stored.
                block.transform.localScale *= 2f;
                control.remove(this);
                Destroy(gameObject);
            }

       
        if(transform.collider2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition)))
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f);
        }
        else
        {
           GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        
        block.transform.position = transform.position;
    }
} // Class UIBlock

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class UIController : MonoBehaviour
{
    public Camera cam;
    public UIBlock block;
    public Controller c;

    public List<UIBlock> blocks;
    public Block[] bs;

    public bool auto;

    public void remove(UIBlock b)
    {
        blocks.Remove(b);
        for(int i=0; i < blocks.Count; i++)
        {
            // Slots are relaid left to right after a removal to close the gap: x = 1 + 1.5i - 9,
            // so slot 0 sits at -8 and slot 1 at -6.5.
            blocks[i].transform.position = new Vector3(1 + 1.5f * i, transform.position.y, 0f);
            blocks[i].transform.Translate(-9f, 0f, 0f);
        }
    }
	
	// Use this for initialization
	void Start ()
    {
        blocks = new List<UIBlock>();
        // auto gathers every Block in the scene; otherwise bs comes from the inspector.
        if (auto)
        {
            bs = FindObjectsOfType<Block>();
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (Controller.PAUSE)
            return;

        // Releasing a held block over the tray stores it in a new slot with its collider off and
        // its scale halved.
        if (c.b != null && transform.collider2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition)))
        {
            if(Input.GetMouseButtonUp(0))
            {  
                UIBlock temp;
                temp = (UIBlock)Instantiate(block);
                temp.block = c.b;
                temp.block.collider2D.enabled = false;
                temp.cam = cam;
                temp.c = c;
                temp.control = this;
                temp.transform.position = new Vector3(1 + 1.5f * blocks.Count, transform.position.y, 0f);
                temp.transform.Translate(-9f, 0f, 0f);
                temp.block.transform.localScale *= 0.5f;
                blocks.Add(temp);
                c.b = null;
            }
        }
        // Non-stationary blocks only move through this tick. A block left outside x ±8.5 or y ±5
        // with the button up is moved to the tray, unless it is stored there already (collider off).
        for (int i = 0; i < bs.Length; i++)
        {
            bs[i].tick();
            if (bs[i].transform.position.x > 8.5 || bs[i].transform.position.x < -8.5 || bs[i].transform.position.y > 5f || bs[i].transform.position.y < -5f)
            {
                if (!Input.GetMouseButton(0) && bs[i].collider2D.enabled)
                {
                    UIBlock temp;
                    temp = (UIBlock)Instantiate(block);
                    temp.block = bs[i];
                    temp.block.collider2D.enabled = false;
                    temp.cam = cam;
                    temp.c = c;
                    temp.control = this;
                    temp.transform.position = new Vector3(1 + 1.5f * blocks.Count, transform.position.y, 0f);
                    temp.transform.Translate(-9f, 0f, 0f);
                    temp.block.transform.localScale *= 0.5f;
                    blocks.Add(temp);
                    c.b = null;
                }
            }
        }


        // Slots tick after the blocks, so a stored block ends the frame at its slot.
        // A copy, since a slot that gives up its block removes itself from the list.
        foreach (UIBlock slot in blocks.ToArray())
            slot.tick();
	}
} // Class UIController

/*
 * Shows a countdown bar for one item. Run selects a sprite whose lowercase name starts with the
 * given item text and resets the timer. Update then shrinks the bar while the game state is Run.
 * When time runs out, Update calls the finish handler and hides the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProgressItem : MonoBehaviour
{
    public Sprite[] items;

    public UnityEngine.UI.Image ItemImage;

    public GameObject Value;

    private float currentTime = 0;
    private float totalTime = 0;

    private Dictionary<string, Sprite> dicItems = new Dictionary<string, Sprite>();

    EventHandler finishHandler = null;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Run(string item, float time, EventHandler finishHandler)
    {
        foreach (var sprite in items)
        {
            if (!dicItems.ContainsKey(sprite.name.ToLower()))
            {
                dicItems.Add(sprite.name.ToLower(), sprite);
            }
        }

        this.finishHandler = finishHandler;

        totalTime = time;

        foreach (var entry in dicItems)
        {
            // When several sprite names match, the last one enumerated wins; an empty item string
            // matches every name.
            if (entry.Key.ToLower().IndexOf(item.ToLower()) == 0)
            {
                ItemImage.sprite = dicItems[entry.Key];
            }
        }

        currentTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.State == GameState.Run && totalTime > 0)
        {
            currentTime += Time.deltaTime;
            if (currentTime < totalTime)
            {
                // Bar width falls from 1 to 0; for example, time 4 with 1 second elapsed gives
                // 0.75.
                Value.transform.localScale = new Vector3((totalTime - currentTime) / totalTime, 1, 1);
            }
            else
            {
                finishHandler(this, new EventArgs());
                gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Gives the object one of three sprites, chosen at random when it starts.
 */
using UnityEngine;

public class RandomTree : MonoBehaviour {
    
    	// Use this for initialization
	void Start ()
	{   
	    // The int upper bound is excluded, so random is 1, 2 or 3, each equally likely.
	    int random= UnityEngine.Random.Range(1,4);
        if (random == 1)
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/build8"); 
        if (random == 2)
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/build11"); 
        if (random == 3)
            (gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/tree");  
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

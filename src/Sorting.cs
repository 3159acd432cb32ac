using UnityEngine;

public class Sorting : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
        // Lower screen edge gives higher order, so objects lower on screen draw in front;
        // recomputed every frame as the camera moves.
        renderer.sortingOrder = (int)Camera.main.WorldToScreenPoint(renderer.bounds.min).y * -1;
    }
   
}

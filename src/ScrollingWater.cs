/*
 * Scrolls the water texture sideways at startingSpeed times 0.2, wrapping the offset past 1; with
 * changeLayer set, Start moves the renderer to the Default sorting layer at order 12.
 */
using UnityEngine;

public class ScrollingWater : MonoBehaviour {

    public Renderer mainRenderer;
    public float startingSpeed;
    public bool changeLayer;
    private float speedMultiplier;
    private bool paused;
    
    private Vector2 offset;
	
	// Use this for initialization
	void Start () {
        speedMultiplier = 0.2f;
        offset = mainRenderer.material.mainTextureOffset;
        if (changeLayer)
        {
            mainRenderer.sortingLayerName = "Default";
            mainRenderer.sortingOrder = 12;
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        
        
        // Time.deltaTime inside FixedUpdate returns the fixed step.
        offset.x += startingSpeed * speedMultiplier * Time.deltaTime;
        
        if (offset.x > 1f)
        {
            offset.x -= 1f;
        }

        mainRenderer.material.SetTextureOffset("_MainTex", offset);
	}
}

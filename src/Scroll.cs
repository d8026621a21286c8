using UnityEngine;

public class Scroll : MonoBehaviour
{
    public float speed;

    private Vector2 startPos;

    /// <summary>
    /// Shared by every Scroll. Only the value 1 moves the background, anything else freezes it.
    /// </summary>
    public static int runBG = 0;

    // Use this for initialization
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    	if(Scroll.runBG == 1) {
        	// Wraps the offset into 0 to 19.1. Example: speed 2 at 10 s gives 20, which becomes
        	// 0.9. The offset comes from Time.time, not from when runBG was set.
        	float offset = Mathf.Repeat(Time.time * speed, 19.1f);
        	transform.position = startPos + Vector2.left * offset;
    	}
    	
    }
}

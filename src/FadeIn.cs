using UnityEngine;

public class FadeIn : MonoBehaviour {

    SpriteRenderer renderer;

    public Color A = Color.black;
    public Color B = Color.white;

	// Use this for initialization
	void Start () {
        renderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {

        // Lerp clamps t to one, so the color reaches B one second after startup.
        renderer.color = Color.Lerp(A, B, Time.time);
	
	}
}

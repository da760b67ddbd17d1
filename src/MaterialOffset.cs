using UnityEngine;

public class MaterialOffset : MonoBehaviour {

	public Renderer rampRenderer;

	public float scrollSpeed = 0.5f;
	// Use this for initialization
	void Start () {
		rampRenderer = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows with time since start; with speed 0.5 it rises by 0.5 per second, wrapping
		// the texture horizontally.
		float offset = Time.time * scrollSpeed;
		// Using .material makes a per-renderer material copy.
		rampRenderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
	}
}

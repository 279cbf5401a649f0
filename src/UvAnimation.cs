/*
 * Scrolls the material's main texture while the game is in the run or gameover state. X mode uses
 * scrollSpeed wrapped into [0, 1) by % 1. Y mode ignores scrollSpeed and moves at -0.03 per second
 * with no wrapping.
 */
using UnityEngine;

public class UvAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public float scrollSpeed = 0.5F;
	private float offset;
	public bool isYScrollMode = false;
	// Update is called once per frame
	void Update () {
		if (GameManager.self.state != GameState.run && GameManager.self.state != GameState.gameover){
			return;}
		offset = Time.time * scrollSpeed % 1;
		if (!isYScrollMode)
			gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (offset, 0));
		else
			gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, -0.03f * Time.time));
	}
}

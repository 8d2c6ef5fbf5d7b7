/*
 * Cycles a sprite through frames named "1" to maxIndex, advancing one frame each playTime seconds.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {
	public UISprite sprite;
	public int maxIndex;
	public float playTime;

	private float m_time;
	private int index = 1;
	// Update is called once per frame
	void Update () {
		m_time += Time.deltaTime;
		if (m_time >= playTime){
			m_time = 0f;
			index++;
			// Wraps back to frame 1 past maxIndex.
			if (index > maxIndex){
				index = 1;
			}
			sprite.spriteName = index.ToString();
		}
	}
}

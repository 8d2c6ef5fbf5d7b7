/*
 * Plays an intro video through iPhoneUtils, then 0.1 s later hides itself, opens the 3D camera and
 * fires OverCall so listeners can continue.
 */
using UnityEngine;

public class BeginMovieCtrl : HxSingleMono<BeginMovieCtrl>
{
	public Evn OverCall = new Evn();

	public void ShowPlay()
	{

		iPhoneUtils.PlayMovie("video3.mp4", Color.white, iPhoneMovieControlMode.Hidden, iPhoneMovieScalingMode.AspectFit);
		Invoke("MovieOver", 0.1f);
	}

	public void MovieOver()
	{
		gameObject.SetActive(false);

		HxSingleMono<Camera3D>.Ins.Open();

		OverCall.Go();
	}

	void OnDestroy()
	{
	}
}

/*
 * Coroutine that raises a full-screen UI image's alpha from 0 to 1 at speed per second, holds for
 * 0.5 s, then hides the image. For example, a speed of 2 reaches full cover in about half a
 * second.
 */
using UnityEngine;
using System.Collections;

public class CameraFade : MonoBehaviour
{
	public UnityEngine.UI.Image screenFade;

	// Use this for initialization
	void Start () {
	}



	public IEnumerator ScreenFadeInOut(float speed)
	{
		screenFade.enabled = true;
		Color col = screenFade.color;

		col.a = 0;
		screenFade.color = col;


		while (col.a < 1){
			col.a = col.a + (Time.deltaTime * speed);
			screenFade.color = col;

			yield return null;
		}	

		yield return new WaitForSeconds(.5f);
		screenFade.enabled = false;


	}
}

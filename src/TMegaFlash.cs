/*
 * Once activateFlash is set, the Image's alpha rises by 0.005 per frame to 1 and isFullFlash marks
 * the peak. The flash then holds for 1.5 seconds, fades back to 0 and turns itself off, and while
 * inactive the object sits far below the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TMegaFlash : MonoBehaviour {

	Image imgFlash;
	Color _color;

	public bool activateFlash = false;
	public bool isFullFlash = false;
	float _timeFlash;
	float _incrFlashEffect;
	bool _pingpong;

	void Start () {
		imgFlash = GetComponent<Image>();
		_color = imgFlash.color;
		_color.a = _incrFlashEffect;
		imgFlash.color = _color;
		isFullFlash = false;
	}	

	void Update () {

		manageFlashEffect();
	}

	void manageFlashEffect()
	{
		if(activateFlash)
		{
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);

			if(!_pingpong)
			{
				_color = imgFlash.color;
				_incrFlashEffect += 0.005f;
				_color.a = _incrFlashEffect;
				imgFlash.color = _color;

				// Rising from 0 in steps of 0.005 takes 200 frames to reach the peak.
				if(_incrFlashEffect >= 1)
				{
					_pingpong = !_pingpong;
					isFullFlash =true;
				}

			}else{

				if(_timeFlash > 1.5f)
				{
					_color = imgFlash.color;
					_incrFlashEffect -=0.005f;
					_color.a = _incrFlashEffect;
					imgFlash.color = _color;
					
					if(_incrFlashEffect <= 0)
					{
						_pingpong = !_pingpong;
						// _pingpong is false again here, so the next activation starts with the
						// rising phase.
						activateFlash =false;
					}
				}else{
					_timeFlash +=Time.deltaTime;
				}
			}
		}else{
			// Resetting the hold timer and the peak flag gets the next flash ready.
			transform.position = new Vector3(transform.position.x,-1000, transform.position.z);
			_timeFlash =0;
			isFullFlash = false;
		}
	}
}

/*
 * Sizes the main camera and the object named UICamera once at start. Portrait screens get an
 * orthographic size of 8 times the height-to-width ratio, and landscape or square screens get a
 * fixed 9.
 */
using UnityEngine;

public class PositionCamera : MonoBehaviour
{
	private GameObject uiCamera;
	private float _newOrthoSize;
    private Vector3 _newMainPosition;
    private Vector3 _newUICameraPosition;

	void Start()
    {
		uiCamera = GameObject.Find("UICamera");
		if(Screen.height > Screen.width)
		{
			// Example: 1920 by 1080 portrait gives 1920/1080 × 8 ≈ 14.2, which is above 11, so
			// both cameras also move to x 6.5, y 5.
			_newOrthoSize = (((float)Screen.height/Screen.width) * 8);
			_newMainPosition = new Vector3(6.5f, 5f, -10f);
			_newUICameraPosition = new Vector3(6.5f, 5f, 0f);
			Camera.main.orthographicSize = _newOrthoSize;
			uiCamera.GetComponent<Camera>().orthographicSize = _newOrthoSize;
			if(_newOrthoSize > 11f)
			{
                transform.position = _newMainPosition;
                uiCamera.transform.position = _newUICameraPosition;
			}
		}else{
			Camera.main.orthographicSize = 9f;
			uiCamera.GetComponent<Camera>().orthographicSize = 9f;
		}

    }
}

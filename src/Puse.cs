using System;
using UnityEngine;

[Serializable]
public class Puse : MonoBehaviour
{
	private int touchCount;

	public GameObject pause;

	public GUIText Yes;

	public GUIText CancelText;

	public bool puse;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		int num = 0;
		Touch touch = default(Touch);
		for (; num < Input.touchCount; num++)
		{
			touch = Input.GetTouch(num);
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				pause.SetActive(true);
				this.puse = true;
				Time.timeScale = 0f;
			}
		}
		for (num = 0; this.puse && num < Input.touchCount; num++)
		{
			touch = Input.GetTouch(num);
			if (touch.phase == TouchPhase.Began && Yes.HitTest(touch.position))
			{
				// timeScale carries over across scene loads, so it is restored before leaving.
				Time.timeScale = 1f;
				Application.LoadLevel(0);
			}
			if (touch.phase == TouchPhase.Began && CancelText.HitTest(touch.position))
			{
				pause.SetActive(false);
				this.puse = false;
				Time.timeScale = 1f;
			}
		}
	}

	public virtual void Main()
	{
	}
}

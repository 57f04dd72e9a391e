/*
 * Pauses the game when its own GUITexture is tapped, setting time scale to zero and showing the
 * pause panel. While paused, Yes resumes time and loads scene 0, and Cancel hides the panel and
 * resumes.
 */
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
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				pause.SetActive(true);
				this.puse = true;
				Time.timeScale = 0f;
			}
		}
		for (int i = 0; this.puse && i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && Yes.HitTest(touch.position))
			{
				// Time scale is reset before loading because it carries over into the next scene.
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

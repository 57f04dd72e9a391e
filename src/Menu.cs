/*
 * Runs a touch-driven pre-game menu. Taps switch between the single-player and versus panels,
 * cycle a map name, set how many tanks each side fields (1 to 4) and pick the type shown in each
 * of four slots per side. Touch handlers only change the float fields, and Update redraws labels,
 * slot textures and slot visibility from them every frame. In versus mode the start button copies
 * those fields into PlayerPrefs, under keys matching the field names, and then loads the chosen
 * map scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	private int touchCount;

	public string[] mapselecctstring;

	public GUIText mapstring;

	public GUITexture tutorial;

	public GUITexture SinglePlayerButton;

	public GUITexture VersusButton;

	public GUITexture gui1VS1start;

	public bool VersusMode;

	public bool SinglePlayerMode;

	public GameObject VersusPanel;

	/// <summary>
	/// Index into mapselecctstring; it is also turned into the name of the scene to load.
	/// </summary>
	public float mapnow;

	public float missionnow;

	public float axisF;

	public float AmF;

	public GUIText axisT;

	public GUIText AmScoreLabel;

	/// <summary>
	/// Highest slot value before a slot wraps back to 1.
	/// </summary>
	public float max;

	public float slotAx0;

	public float slotAx1;

	public float slotAx2;

	public float slotAx3;

	public float slotAl0;

	public float slotAl1;

	public float slotAl2;

	public float slotAl3;

	public GUITexture AxcountGui;

	public GUITexture AmcountGui;

	public Texture[] axisTankT;

	public Texture[] amTankT;

	public GUITexture axisTankGui0;

	public GUITexture axisTankGui1;

	public GUITexture axisTankGui2;

	public GUITexture axisTankGui3;

	public GUITexture amTankGui0;

	public GUITexture amTankGui1;

	public GUITexture amTankGui2;

	public GUITexture amTankGui3;

	public GUITexture axisTankT0;

	public GUITexture axisTankT1;

	public GUITexture axisTankT2;

	public GUITexture axisTankT3;

	public GUITexture amTankT0;

	public GUITexture amTankT1;

	public GUITexture amTankT2;

	public GUITexture amTankT3;

	public GameObject singPlayer;

	public GameObject sload;

	/// <summary>
	/// Every slot starts at 1, the same value the tap handlers wrap back to.
	/// </summary>
	public Menu()
	{
		this.slotAx0 = 1f;
		this.slotAx1 = 1f;
		this.slotAx2 = 1f;
		this.slotAx3 = 1f;
		this.slotAl0 = 1f;
		this.slotAl1 = 1f;
		this.slotAl2 = 1f;
		this.slotAl3 = 1f;
	}

	/// <summary>
	/// The saved mission value is read at once, but the panels are hidden only after the 0.2 second
	/// wait, so until then they keep the active state the scene gave them.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.missionnow = PlayerPrefs.GetFloat("missionnow");
		yield return new WaitForSeconds(0.2f);
		singPlayer.SetActive(false);
		this.VersusPanel.SetActive(false);
	}

	public virtual void Update()
	{
		axisT.text = string.Empty + axisF;
		AmScoreLabel.text = string.Empty + AmF;
		// This is written back every frame, so the value read in Start stays saved unless
		// something changes missionnow.
		PlayerPrefs.SetFloat("missionnow", missionnow);
		// Slot values are cast to int and used as indexes, so each texture array needs at least
		// max + 1 entries; with max 3 the slots read indexes 1 to 3.
		axisTankT0.texture = axisTankT[(int)slotAx0];
		axisTankT1.texture = axisTankT[(int)slotAx1];
		axisTankT2.texture = axisTankT[(int)slotAx2];
		axisTankT3.texture = axisTankT[(int)slotAx3];
		amTankT0.texture = amTankT[(int)slotAl0];
		amTankT1.texture = amTankT[(int)slotAl1];
		amTankT2.texture = amTankT[(int)slotAl2];
		amTankT3.texture = amTankT[(int)slotAl3];
		// Only touches in the Began phase act, so holding a finger down changes a value once
		// rather than every frame.
		int i = 0;
		while (i < Input.touchCount)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && tutorial.HitTest(touch.position))
			{
				Application.LoadLevel(5);
			}
			if (touch.phase == TouchPhase.Began && mapstring.HitTest(touch.position))
			{
				// This wraps to 1, not 0: with four map names, taps step mapnow 1, 2, 3, 1, so
				// index 0 shows only if mapnow starts at 0.
				if (this.mapnow == this.mapselecctstring.Length - 1f)
				{
					this.mapnow = 1f;
				}
				else
				{
					this.mapnow++;
				}
				this.mapstring.text = this.mapselecctstring[(int)this.mapnow];
			}
			// Opening either mode panel closes the other one and clears its flag.
			if (touch.phase == TouchPhase.Began && VersusButton.HitTest(touch.position))
			{
				this.VersusMode = true;
				VersusPanel.SetActive(true);
				if (this.SinglePlayerMode)
				{
					singPlayer.SetActive(false);
					this.SinglePlayerMode = false;
				}
			}
			if (touch.phase == TouchPhase.Began && SinglePlayerButton.HitTest(touch.position))
			{
				this.SinglePlayerMode = true;
				singPlayer.SetActive(true);
				if (this.VersusMode)
				{
					this.VersusPanel.SetActive(false);
					this.VersusMode = false;
				}
			}
			// The start button and the two count buttons respond only while the versus panel is
			// open.
			if (this.VersusMode)
			{
				if (touch.phase == TouchPhase.Began && gui1VS1start.HitTest(touch.position))
				{
					PlayerPrefs.SetFloat("axisF", this.axisF);
					PlayerPrefs.SetFloat("AmF", this.AmF);
					PlayerPrefs.SetFloat("slotAx0", this.slotAx0);
					PlayerPrefs.SetFloat("slotAx1", this.slotAx1);
					PlayerPrefs.SetFloat("slotAx2", this.slotAx2);
					PlayerPrefs.SetFloat("slotAx3", this.slotAx3);
					PlayerPrefs.SetFloat("slotAl0", this.slotAl0);
					PlayerPrefs.SetFloat("slotAl1", this.slotAl1);
					PlayerPrefs.SetFloat("slotAl2", this.slotAl2);
					PlayerPrefs.SetFloat("slotAl3", this.slotAl3);
					sload.SetActive(true);
					// Concatenation makes the map index a scene name, so mapnow 2 loads the scene
					// named "2".
					Application.LoadLevel(string.Empty + this.mapnow);
				}
				if (touch.phase == TouchPhase.Began && AxcountGui.HitTest(touch.position))
				{
					// Counts cycle from 1 to 4: from 4 the increment gives 5, which resets to 1.
					this.axisF++;
					if (this.axisF == 5f)
					{
						this.axisF = 1f;
					}
				}
				if (touch.phase == TouchPhase.Began && this.AmcountGui.HitTest(touch.position))
				{
					this.AmF++;
					if (this.AmF == 5f)
					{
						this.AmF = 1f;
					}
				}
			}
			// Each of the eight slot buttons cycles its own slot from 1 up to max and back to 1,
			// so max must be a whole number of at least 1 for the equality test to match.
			if (touch.phase == TouchPhase.Began && axisTankGui0.HitTest(touch.position))
			{
				if (this.slotAx0 == this.max)
				{
					this.slotAx0 = 1f;
				}
				else
				{
					this.slotAx0++;
				}
			}
			if (touch.phase == TouchPhase.Began && axisTankGui1.HitTest(touch.position))
			{
				if (this.slotAx1 == this.max)
				{
					this.slotAx1 = 1f;
				}
				else
				{
					this.slotAx1++;
				}
			}
			if (touch.phase == TouchPhase.Began && axisTankGui2.HitTest(touch.position))
			{
				if (this.slotAx2 == this.max)
				{
					this.slotAx2 = 1f;
				}
				else
				{
					this.slotAx2++;
				}
			}
			if (touch.phase == TouchPhase.Began && axisTankGui3.HitTest(touch.position))
			{
				if (this.slotAx3 == this.max)
				{
					this.slotAx3 = 1f;
				}
				else
				{
					this.slotAx3++;
				}
			}
			if (touch.phase == TouchPhase.Began && amTankGui0.HitTest(touch.position))
			{
				if (this.slotAl0 == this.max)
				{
					this.slotAl0 = 1f;
				}
				else
				{
					this.slotAl0++;
				}
			}
			if (touch.phase == TouchPhase.Began && amTankGui1.HitTest(touch.position))
			{
				if (this.slotAl1 == this.max)
				{
					this.slotAl1 = 1f;
				}
				else
				{
					this.slotAl1++;
				}
			}
			if (touch.phase == TouchPhase.Began && amTankGui2.HitTest(touch.position))
			{
				if (this.slotAl2 == this.max)
				{
					this.slotAl2 = 1f;
				}
				else
				{
					this.slotAl2++;
				}
			}
			if (touch.phase == TouchPhase.Began && amTankGui3.HitTest(touch.position))
			{
				if (this.slotAl3 == this.max)
				{
					slotAl3 = 1f;
				}
				else
				{
					slotAl3++;
				}
			}
			i++;
		}
		// Slot 0 is never hidden. At counts 3 and 4 the lower slots are left as they are, which is
		// enough when the count arrives by stepping up from 2; going from 4 to 1 hides slots 1 to
		// 3 together.
		if (this.axisF == 1f)
		{
			axisTankGui1.gameObject.SetActive(false);
			axisTankGui2.gameObject.SetActive(false);
			axisTankGui3.gameObject.SetActive(false);
		}
		if (this.axisF == 2f)
		{
			axisTankGui1.gameObject.SetActive(true);
			axisTankGui2.gameObject.SetActive(false);
			axisTankGui3.gameObject.SetActive(false);
		}
		if (this.axisF == 3f)
		{
			axisTankGui2.gameObject.SetActive(true);
			axisTankGui3.gameObject.SetActive(false);
		}
		if (this.axisF == 4f)
		{
			axisTankGui3.gameObject.SetActive(true);
		}
		// The same mapping applies to AmF and the amTankGui slots.
		if (this.AmF == 1f)
		{
			amTankGui1.gameObject.SetActive(false);
			amTankGui2.gameObject.SetActive(false);
			amTankGui3.gameObject.SetActive(false);
		}
		if (this.AmF == 2f)
		{
			amTankGui1.gameObject.SetActive(true);
			amTankGui2.gameObject.SetActive(false);
			amTankGui3.gameObject.SetActive(false);
		}
		if (this.AmF == 3f)
		{
			amTankGui2.gameObject.SetActive(true);
			amTankGui3.gameObject.SetActive(false);
		}
		if (this.AmF == 4f)
		{
			amTankGui3.gameObject.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}

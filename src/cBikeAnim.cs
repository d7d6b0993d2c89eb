/*
 * Shows the bike leaning with horizontal input. Start builds 21 sprites for the bike picked in
 * cBikeGlobal. Update moves one frame every 0.03 seconds: left input steps toward frame 20, right
 * input toward frame 0, and no input eases back to the middle frame 10.
 */
using UnityEngine;

// animate the bicycle

public class cBikeAnim : MonoBehaviour {

	Sprite[] m_sprites;
	SpriteRenderer m_sr;

	int m_curFrame = 10;

	float m_timeToChangeFrame;

	// Use this for initialization
	void Start () 
	{
		// load sprites
		int bikeIndex = cBikeGlobal.m_curBikeIndex+1;	

		m_sprites = new Sprite[21];

		for(int i=0; i<21; i++)
		{
			// For bike index 0 and i = 3 the path becomes Bikes/b1/b1_0003, so the two-digit
			// suffix must match the resource names.
			string fileName = "Bikes/b" + bikeIndex + "/b" + bikeIndex + "_00";

			if(i<10)
			{
				fileName += "0" + i;
			}
			else
			{
				fileName += "" + i;
			}
			
			Texture2D t = Resources.Load (fileName) as Texture2D;

			m_sprites[i] = Sprite.Create(t , new Rect(0, 0, t.width, t.height), new Vector2(0.5f,0.5f));
		}

		// save references

		m_sr = GetComponent<SpriteRenderer>();
		m_sr.sprite = m_sprites[m_curFrame];

	}
	
	// Update is called once per frame
	void Update () 
	{

		m_timeToChangeFrame -= Time.deltaTime;
		


		if(m_timeToChangeFrame <= 0f)
		{
			if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || (cBikeGlobal.m_isMobileVersion && cBikeGlobal.m_horInput == -1f))
			{
				m_curFrame += 1;
				if(m_curFrame > m_sprites.Length-1)
				{
					m_curFrame = m_sprites.Length-1;
				}
			}
			else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) || (cBikeGlobal.m_isMobileVersion && cBikeGlobal.m_horInput == 1f))
			{
				m_curFrame -= 1;
				if(m_curFrame < 0)
				{
					m_curFrame = 0;
				}
			}
			else
			{
				// With no input, drift one frame per tick back toward frame 10.
				if(m_curFrame < 10)
				{
					m_curFrame++;
				}
				else if(m_curFrame > 10)
				{
					m_curFrame--;
				}
			}

			m_sr.sprite = m_sprites[m_curFrame];

			m_timeToChangeFrame = 0.03f;
		}
	}

}

/*
 * Animates a bonus reel on Result's renderer for about 3.1 seconds, then settles on the texture
 * chosen by the bingo logic's bonus string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Jackpot : MonoBehaviour
{
	public int materialIndex;
	public GameObject Result;
	public Texture[] textures;
	public float offset;

	public Vector2 uvAnimationRate = new Vector2( 1, 0);
	public string  texturename = "_MainTex";
	public float m_fSpeed=60;
	private BingoGameLogic m_oBingoGameLogic;
	
	private Vector2 uvoffset = Vector2.zero;
	public float changeInterval=0.33f; 
	// Use this for initialization
	void Start ()
	{
		m_oBingoGameLogic = GameObject.Find ("BingoGameLogic").GetComponent<BingoGameLogic>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void play ()
	{
		StartCoroutine (Spin ());
	}

	IEnumerator Spin()
	{	
		string _szBonusResult = m_oBingoGameLogic.m_sBonus;
		int m_iNo = 0;

		// "true" picks texture 1; "false" or any other value keeps index 0.
		if(_szBonusResult == "false")
		{
			m_iNo = 0;
		}
		else if(_szBonusResult == "true")
		{
			m_iNo = 1;
		}
		
		float timer = 0;
		while(timer <= 3.1f)
		{
			changeInterval=0.33f;
			m_fSpeed=60;
			
			// At 60 frames per second, frame time times speed 60 is 1, so each frame adds
			// uvAnimationRate once; a rate of (0,1) steps y by 1 per frame.
			uvoffset += (uvAnimationRate * Time.deltaTime * m_fSpeed);
		
			if (Result.GetComponent<Renderer> ().enabled) {
				Result.GetComponent<Renderer> ().materials [materialIndex].SetTextureOffset (texturename, uvoffset);
				
				float yOffset = uvoffset.y;

				// y between 0 and 1 shows texture 0, y between 1 and 2 shows texture 1, and y
				// above 2 resets to 0; exact whole numbers change nothing.
				if (yOffset > 0f && yOffset < 1f) {
					Result.GetComponent<Renderer> ().material.mainTexture = textures [0];
				} else if (yOffset > 1f && yOffset < 2f) {
					Result.GetComponent<Renderer> ().material.mainTexture = textures [1];
				} else if (yOffset > 2f) {
					uvoffset.y = 0;
				}
			}
			timer += Time.deltaTime;
			yield return null;
		}
		// The final texture, plus a y offset equal to its index, fixes the reel on the result.
		Result.GetComponent<Renderer>().material.mainTexture = textures[m_iNo];
			
		changeInterval=0;
		m_fSpeed=0;			
		offset = m_iNo;
		Result.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0,offset));
	}
}

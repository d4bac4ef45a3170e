/*
 * A wheel-tagged collider entering the trigger starts the blast animation on three boxes, plays a
 * bomb sound, requests an ad and disables the bike's two wheel joints. A coroutine then destroys
 * the boxes after three seconds and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TnTBox : MonoBehaviour
{
	public GameObject[] box;

	public Animator[] anim;

	public GameObject bike;
	// Use this for initialization
	void Start () 
	{
		// Both box and anim must hold at least three entries.
		anim[0] = box[0].GetComponent<Animator>();
		anim[1] = box[1].GetComponent<Animator>();		
		anim[2] = box[2].GetComponent<Animator>();		
	}
	
	void OnTriggerEnter2D(Collider2D theCollision)
	{
		// Detect Collision With Bike
		if (theCollision.gameObject.tag == "wheel")
		{

			FindObjectOfType<adsManager>().RequestInterstitial();
			
			anim[0].SetBool("blast",true);
			anim[1].SetBool("blast",true);
			anim[2].SetBool("blast",true);
			FindObjectOfType<audioManager>().Play("bomb");
		
			// Disable Wheel Joint 
			WheelJoint2D[] wheels =  bike.GetComponents<WheelJoint2D>();
		
			// The bike needs at least two WheelJoint2D components.
			wheels[0].enabled = false;
			wheels[1].enabled = false;

			StartCoroutine("delaydistroy");
		}

	}
 IEnumerator delaydistroy()
    {        
        yield return new WaitForSeconds(3);
        Destroy(this.box[0]);
		Destroy(this.box[1]);
		Destroy(this.box[2]);
		GameObject.Find("Canvas").GetComponent<GUIScript>().pauseGame();
    }
}

/*
 * Manages one reusable track section. When front enters, the ramp and one random obstacle switch
 * on, and the player tilts the ramp with vertical input or touch. When boady exits, the ramp
 * resets, and five seconds later every obstacle is switched off and the platform moves 264 units
 * along x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class platfromManagerScript : MonoBehaviour
{
    public GameObject ramp;
    public GameObject platform;

    public GameObject[] obstacle;
    private int value;
    private bool reuseFlag = false;

    void Awake()
    {
        Debug.Log(obstacle.Length);
        ramp.SetActive(false);
        for(int i = 0;i < obstacle.Length;i++)
        {
            obstacle[i].SetActive(false);
        }
        // The obstacle array must not be empty, and Random.Range with int bounds excludes the
        // upper bound, so value is always a valid index.
        value = Random.Range(0,obstacle.Length);
        obstacle[value].SetActive(false);
    }

    void OnTriggerEnter2D (Collider2D theCollision)
	{
		Debug.Log(theCollision.gameObject.name);

		if(theCollision.gameObject.name == "front")
		{

			ramp.SetActive(true);
            value = Random.Range(0,obstacle.Length);
            obstacle[value].SetActive(true);
			// With reuseFlag, only the first boady exit after a front entry recycles the section.
			reuseFlag = true;
		}
	}
    void OnTriggerExit2D (Collider2D theCollision)
	{
		if(theCollision.gameObject.name == "boady"&& reuseFlag)
		{
			reuseFlag = false;
			ramp.SetActive(false);
			ramp.transform.Rotate(new Vector3(0,0,0));
			ramp.transform.rotation = Quaternion.identity;        
            Debug.Log("Calling Count" + 1);
			StartCoroutine("delaydistroy");
		}
	}
   
    void OnTriggerStay2D(Collider2D theCollision)
     {
          
     }

    // Update is called once per frame
    void FixedUpdate()
    {
        if(ramp.activeInHierarchy)
        {
            //For Desktop
		    if(Input.GetAxis("Vertical") > 0)
            {
                // Keyboard tilt is 1.2 × 50 = 60 degrees per second, and touch adds another 30, so
                // using both turns the ramp 90 degrees per second.
                ramp.transform.Rotate(new Vector3(0,0,1.2f * Time.deltaTime * 50));
                
            }
            // For Touch
            if(Input.touchCount > 0)
	        {
                Touch myTouch = Input.touches[0];
                Debug.Log(myTouch.tapCount);
	            ramp.transform.Rotate(new Vector3(0,0,1.2f * Time.deltaTime * 25));
            }
        }
    }
    IEnumerator delaydistroy()
    {        
        yield return new WaitForSeconds(5);
        
		obstacle[value].SetActive(false);
        for(int i = 0;i < obstacle.Length;i++)
        {
            obstacle[i].SetActive(false);
        }
		float newpos = platform.transform.position.x + 264.0f;
		platform.transform.position = new Vector2(newpos,0);
    }
}

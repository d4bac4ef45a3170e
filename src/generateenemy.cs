using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class generateenemy : MonoBehaviour
{
	public GameObject ene;
    // Start is called before the first frame update
    void Start()
    {
		generate();
    }
	void generate()
	{

		GameObject ball = Instantiate(ene);        
		// Integer Range excludes the max, so x is -7 to 6.
		Vector3 startpos = new Vector3(Random.Range(-7,7),30,0);
		ball.transform.position = startpos;



		float ballscale = Random.Range(0.5f,2f);
		ball.transform.localScale = new Vector3(ballscale,ballscale,ballscale);
		// Each spawn schedules the next, so one enemy appears every 0.2 s for as long as this
		// runs.
		StartCoroutine("delaygeneration");
	}
	IEnumerator delaygeneration()
	{
		yield return new WaitForSeconds(0.2f);
		
		generate();


	}
    // Update is called once per frame
    void Update()
    {
        
    }
}

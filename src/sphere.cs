/*
 * Hitting a collider named platform spawns a copy of ene and destroys this object.
 */
using UnityEngine;

public class sphere : MonoBehaviour
{
	public GameObject ene;
    void OnCollisionEnter(Collision c)
	{

		if(c.gameObject.name=="platform")
		{
			Instantiate(ene);
			Destroy(this.gameObject);
		}
		
		if(c.gameObject.name=="player")
		{

		}

	}
}

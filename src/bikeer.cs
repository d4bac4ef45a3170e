/*
 * Rotates the bike body at a constant rate each physics step and changes the pitch of its looping
 * engine sound by state. Pitch rises toward 2 while grounded with the wheel joint active, and
 * falls to at most 1 once the joint is disabled. Otherwise it falls into the 0.7 to 1.3 band.
 */
using UnityEngine;

public class bikeer : MonoBehaviour
{  
    private Rigidbody2D player;
    public GameObject ramp;
    public int speed;
    private WheelJoint2D wheel;
    private AudioSource bikeSound;
    public Transform point;
    public float Raduis;
    public LayerMask layer;
    private float soundPitch = 1f;

    public bool IsGrounded = true;
    
    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Rigidbody2D>();

        bikeSound = GetComponent<AudioSource>();

        wheel = GetComponent<WheelJoint2D>();

        bikeSound.loop = true;

        bikeSound.Play();
    }

    void OnTriggerEnter2D (Collider2D theCollision)
	{
		if (theCollision.gameObject.tag == "ramp")
		{
			soundPitch = 2.0f;
		}
	}
   
    void OnTriggerStay2D(Collider2D theCollision)
     {
          
     }

    void OnTriggerExit2D(Collider2D theCollision)
    {

    }
    void FixedUpdate()
    {
		// The bike counts as grounded when any collider on layer lies within Raduis of point.
		IsGrounded = Physics2D.OverlapCircle(point.position,Raduis,layer);
		// To Rotate The Player
		player.MoveRotation(player.rotation + Time.deltaTime * speed);

		
		// To Check The Wheel Active

		if(IsGrounded && wheel.isActiveAndEnabled)
		{
			// The clamp lifts the pitch straight to 1.1 on the first grounded step, so from 1.0 it
			// jumps to 1.1 and then climbs 0.2 per second.
			bikeSound.pitch += 0.2f * Time.deltaTime;
			bikeSound.pitch = Mathf.Clamp(bikeSound.pitch,1.1f,2f);
		}
		else if(!wheel.isActiveAndEnabled)
		{
			bikeSound.pitch -= 0.5f * Time.deltaTime;
			bikeSound.pitch = Mathf.Clamp(bikeSound.pitch ,0f,1f);
		}
		else
		{
			bikeSound.pitch -= 0.5f * Time.deltaTime;
			bikeSound.pitch = Mathf.Clamp(bikeSound.pitch ,0.7f,1.3f);
		}
    }

}

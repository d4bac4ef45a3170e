using UnityEngine;

public class box : MonoBehaviour
{
    public int speed = 5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Only 3D contacts reach this handler.
    /// </summary>
    private void OnCollisionEnter(Collision c)
    {
        if(c.gameObject.name=="platform")
        {
            Debug.Log("on platfrom");
        }else{
            Debug.Log("off platfrom");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Moves in local space at speed units per second per axis.
        transform.Translate(Input.GetAxis("Horizontal")*Time.deltaTime*speed,Input.GetAxis("Vertical")*Time.deltaTime*speed,0);
    }
}

/*
 * Each physics step moves this object a fraction smooth of the way toward the target plus a fixed
 * offset.
 */
using UnityEngine;

public class CAMERA : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
	public float smooth = 0.01f;
    
    void FixedUpdate()
    {

		offset.Set(0.0f, 13.0f, -20.0f);

		Vector3 targetPosition = target.position + offset;
		transform.position = Vector3.Lerp(this.transform.position, targetPosition, smooth);
    }
}

using UnityEngine;

public class lineScript : MonoBehaviour
{
    public LineRenderer line;
    Vector3[] pos = new Vector3[2];
    public GameObject pos2;
    public GameObject pos1;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        line.GetPositions(pos);

        // Refreshed every frame so the line follows both objects while they move.
        pos[1] = pos2.transform.position;
		pos[0] = pos1.transform.position;
		line.SetPositions(pos);
    }
}

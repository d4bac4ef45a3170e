using UnityEngine;

public class inro : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Global tenth speed; it persists across scene loads until reset.
        Time.timeScale = 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

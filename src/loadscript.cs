/*
 * Loads the "platform" scene asynchronously as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadscript : MonoBehaviour
{
    
    void Start()
    {
        SceneManager.LoadSceneAsync("platform");
        
    }
    
}

using UnityEngine;

public class audioManager : MonoBehaviour
{
    // The game's sounds, each an AudioSource on an object named for the sound.
    public AudioSource[] sounds;

    public void Play(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.name == name)
            {
                sound.Play();
            }
        }
    }
}

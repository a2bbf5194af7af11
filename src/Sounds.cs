using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioSource source;

    public void PlaySound(string name)
    {
        source.clip = Resources.Load<AudioClip>("Sounds/" + name);
        source.Play();
    }
}

using UnityEngine;

public class Grass : MonoBehaviour
{
    /* Randomizes animation speed of the attached game object */
    void Awake()
    {
        // Random.value lies in 0..1, so the grass never animates faster than normal and may be
        // almost frozen.
        gameObject.GetComponent<Animator>().speed = Random.value;
    }
}

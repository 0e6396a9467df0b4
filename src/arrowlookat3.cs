/*
 * Each frame, turns its object toward target when one is set.
 */
using UnityEngine;

public class arrowlookat3 : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}

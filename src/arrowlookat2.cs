/*
 * Each frame, turns its object toward target1 when one is set.
 */
using UnityEngine;

public class arrowlookat2 : MonoBehaviour
{
    public Transform target1;

    void Update()
    {
        if (target1 != null)
        {
            transform.LookAt(target1);
        }
    }
}

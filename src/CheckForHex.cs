/*
 * Moves this object to the given position and destroys every Hex more than 10 units from it,
 * turning 60 degrees after each of six passes over the same list.
 */
using UnityEngine;

public class CheckForHex : MonoBehaviour {

    public Transform sensor;

    public void Check(Transform pos)
    {
        transform.position = pos.position;
        Hex[] hexes = FindObjectsOfType<Hex>();

        for (int i = 0; i < 6; i++)
        {
            foreach (Hex h in hexes)
            {
                //take care of old hexes
                if ((h.gameObject.transform.position - transform.position).magnitude > 10)
                {
                    Destroy(h.gameObject);
                }
            }

            transform.Rotate(0, 60, 0);
        }
    }
}

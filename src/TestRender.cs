/*
 * Finds all objects tagged Follower at start and, once per second, moves the next one to the world
 * origin, stopping after the last one; objects tagged later are not included.
 */
using UnityEngine;

public class TestRender : MonoBehaviour
{
    private bool started = false;
    private GameObject[] obs;
    private int i = 0;
    private bool flag = false;
    private float timer = 1.0f;
    // Use this for initialization
    void Start()
    {
        obs = GameObject.FindGameObjectsWithTag("Follower");
        timer = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0f)
            timer -= Time.deltaTime;
        else
        {
            timer = 1.0f;
            if (i < obs.Length)
            {
                GameObject first = obs[i];
                first.transform.position = Vector3.zero;
                i++;
            }
        }
    }
}

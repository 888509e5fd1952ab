/*
 * A pickup that, once the player touches it, trails behind by replaying poses from the player's
 * recorded ring buffer. Its place in the queue sets how far back it reads. A trigger contact while
 * it is already following ends the game.
 */
using System.Collections.Generic;
using UnityEngine;

public class FollowerController : MonoBehaviour
{
    private PlayerController player;

    public int pos_in_queue = 1;

    public bool follow;
    
    public int my_offset;
    public int my_index;

    public List<GameObject> cars; 

    private Vector3 pos = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // Overrides any inspector value, so every follower starts as an idle pickup.
        follow = false;
        player = FindObjectOfType<PlayerController>();

        cars = new List<GameObject>();

        foreach(Transform t in GetComponentsInChildren<Transform>()) {
            if (t.parent == gameObject.transform) {
                cars.Add(t.gameObject);
            }
        }
    }

    // Called every fixed physics step
    void FixedUpdate()
    {
        if (follow)
        {
            // Integer math: with last_fps 60 and pos_in_queue 3, the offset is 60 / 2 * 3 = 90
            // samples. Index 20 then gives -70, which wraps to 130 with buffer_size 200. Only one
            // buffer length is added, so the offset must stay within buffer_size.
            my_offset = player.last_fps / 2 * pos_in_queue;
            my_index = player.index - my_offset;

            if (my_index < 0)
            {
                my_index = my_index + player.buffer_size;
            }

            transform.position = player.follow_data[my_index].pos;
            transform.rotation = player.follow_data[my_index].rot;
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
        }
    }

    void OnTriggerEnter(Collider other) {

        if (!follow)
        {
            if (other.gameObject.tag == "Player") {
                follow = true;
                // Takes the slot after the current snake length, so later followers sit further
                // back.
                pos_in_queue = GameCore.instance.snake_length + 1;
                GameCore.instance.AddScore();
                GameCore.instance.SpawnFollower();
            }
        }
        else
        {
            GameCore.instance.GameOver();
        }
    }

    /// <summary>
    /// Start must run first, since it fills cars; one random direct child is left active.
    /// </summary>
    public void SetCarModel()
    {
        foreach (GameObject go in cars)
        {
            go.gameObject.SetActive(false);
        }

        cars[Random.Range(0, cars.Count)].gameObject.SetActive(true);
    }
}

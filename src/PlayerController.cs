/*
 * Drives a physics body forward once started, turns it while the left or right input is held, and
 * records its pose each physics step into a ring buffer of buffer_size entries. A collision stores
 * the touched object as the surface the body sits on, and Jump works only while one is stored. It
 * also counts physics steps in each one-second window, and it shows the child model chosen by
 * GameCore's character.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public int buffer_size;
    private bool copy_rotation;
    private bool first_fall = true;
    /// <summary>
    /// Seconds left in the current one-second window used to count steps for last_fps.
    /// </summary>
    private float timer = 1.0f;
    /// <summary>
    /// Transform of the last collided object; it is null until a collision and is cleared by Jump,
    /// so it gates jumping.
    /// </summary>
    private Transform sitting_transform;
    public float forward_force;
    /// <summary>
    /// Zero until StartMoving copies forward_force into it.
    /// </summary>
    private float current_forward_force = 0f;
    public float up_force;
    public float turn_speed;
    private Vector3 turn_vec = Vector3.zero;
    public Rigidbody rb;
    public CheckForHex check_for_hex;
    [SerializeField]
    private bool turn_left = false;
    [SerializeField]
    private bool turn_right = false;
    private int frame_count = 0;
    public int last_fps = 0;
    /// <summary>
    /// Ring buffer of past poses; index is the next slot to overwrite and wraps back to zero at the
    /// end.
    /// </summary>
    public RecordedPose[] follow_data;
    public int index = 0;
    public bool stopped = false;

    public GameObject[] models;

    // Use this for initialization
    void Start ()
	{
        // buffer_size must be positive, because FixedUpdate writes follow_data[index] on every
        // step.
        follow_data = new RecordedPose[buffer_size];
        for(int i=0;i<follow_data.Length;i++)
        {
            follow_data[i] = new RecordedPose();
        }
    }

    /// <summary>
    /// Only direct children are stored. GetComponentsInChildren also returns this transform and
    /// deeper descendants, and the parent check skips those. models must already have a slot for
    /// each direct child.
    /// </summary>
    public void PopulatePlayerArray()
    {
        int count = 0;
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.parent == gameObject.transform)
            {
                models[count++] = child.gameObject;

            }
        }
    }

    void FixedUpdate()
    {

        if (!stopped)
        {
            // This overwrites the whole velocity each step, including its vertical part, so the
            // body keeps zero velocity until StartMoving and afterwards moves only along its
            // facing direction.
            rb.velocity = transform.forward * current_forward_force;

            turn_vec = Vector3.zero;

            if (turn_left)
            {
                turn_vec.Set(0f, -turn_speed, 0f);
            }
            // Right is checked after left, so if both are held the turn goes right.
            if (turn_right)
            {
                turn_vec.Set(0f, turn_speed, 0f);
            }

            rb.angularVelocity = turn_vec;


            
            // Counts steps until one second of fixed time has passed; with a fixedDeltaTime of
            // 0.02, about 50 steps are counted before last_fps takes the value.
            if (timer > 0f)
            {
                timer -= Time.fixedDeltaTime;
                frame_count++;
            }
            else
            {
                timer = 1.0f;
                last_fps = frame_count;
                frame_count = 0;
            }

            follow_data[index].pos = transform.position;
            follow_data[index].rot = transform.rotation;
            index++;
            if (index == follow_data.Length)
                index = 0;
        }


    }

    void Update()
    {


        // Keyboard steering works only in the editor; elsewhere, something outside this class has
        // to call TurnLeft and TurnRight.
        if (Application.isEditor)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow)) TurnLeft(true);
            if (Input.GetKeyUp(KeyCode.LeftArrow)) TurnLeft(false);
            if (Input.GetKeyDown(KeyCode.RightArrow)) TurnRight(true);
            if (Input.GetKeyUp(KeyCode.RightArrow)) TurnRight(false);
        }

    }

    public void Crash()
    {
        // Sends OnCrash to this object and its descendants; DontRequireReceiver allows none of
        // them to handle it.
        BroadcastMessage("OnCrash", SendMessageOptions.DontRequireReceiver);
    }
    public void Jump()
    {
        if (sitting_transform != null)
        {
            // Replaces the velocity with a forward-and-up launch, pushes the object it sat on
            // slightly downward, stops any spin and clears the stored surface.
            rb.velocity = transform.forward * forward_force + Vector3.up * up_force;
            SoundManager.Play("snd_jump");
            sitting_transform.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, -0.5f, 0f);
            rb.angularVelocity = Vector3.zero;
            sitting_transform = null;
        }

    }

    public void StartMoving()
    {
        current_forward_force = forward_force;
    }

    public void TurnLeft(bool pressed)
    {
        turn_left = pressed;
    }
    public void TurnRight(bool pressed)
    {
        turn_right = pressed;
    }
    void OnCollisionEnter(Collision collision)
    {
        sitting_transform = collision.transform;
    }

    public void SetCarModel()
    {
        foreach(GameObject g in models)
        {
            g.SetActive(false);
        }
        // character is treated as 1-based, so character 1 shows models[0].
        int index = GameCore.instance.character-1;
        models[index].SetActive(true);
        rb = GetComponent<Rigidbody>();
    }

}

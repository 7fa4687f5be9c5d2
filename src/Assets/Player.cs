/*
 * Moves the player sideways with A/D or the arrow keys along x at a fixed z, and pans the camera
 * by the same step only while canMove is true. Update resets canMove every frame from whether the
 * player is strictly between the two bound objects. Space starts a coroutine that launches the
 * player upward and blocks further jumps for one second. Coin collisions call incrementScore,
 * which refreshes the UI text and plays a finishing clip once every coin counted in Start is
 * collected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    [SerializeField]
    private Rigidbody rb;
    private Camera mainCam;

    //movement controls
    [SerializeField]
    private float speed = 2.0f;
    private float xLeftBound;
    private float zPos;
    [SerializeField]
    public bool canMove;
    [SerializeField]
    private bool canJump = true;
    [SerializeField]
    private GameObject leftBound;
    [SerializeField]
    private GameObject rightBound;
    [SerializeField]
    public int score;
    [SerializeField]
    AudioClip done;

    //set values
    private float defaultXRotation;
    private float defaultZPosition;
    private float defaultYRotation;
    private Vector3 cameraToPlayerOffset;
    private int coinCount;
    [SerializeField]
    private Text scoreText;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        mainCam = FindObjectOfType<Camera>();
        xLeftBound = transform.position.x;
        defaultXRotation = transform.rotation.x;
        defaultZPosition = transform.position.z;
        defaultYRotation = transform.rotation.y;
        // Counted once at start and never updated, so a score equal to this count means every coin
        // present at startup has been collected.
        coinCount = FindObjectsOfType<Coin>().Length;
        scoreText = FindObjectOfType<Text>();
        scoreText.text = score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        //keep rotation and z position same
        transform.rotation = new Quaternion(defaultXRotation, defaultYRotation, transform.rotation.z, transform.rotation.w);

        //left
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            // Step is speed * 2 * deltaTime; with speed 2 at 0.02 s per frame that is 0.08 units,
            // and z is forced back to its starting value.
            transform.position = new Vector3(transform.position.x - (speed * 2 * Time.deltaTime), transform.position.y, defaultZPosition);
            if (canMove)
            {
                mainCam.transform.position = new Vector3(mainCam.transform.position.x - (speed * 2 * Time.deltaTime), mainCam.transform.position.y, mainCam.transform.position.z);
            }
        }

        //right
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            transform.position = new Vector3(transform.position.x + (speed * 2 * Time.deltaTime), transform.position.y, defaultZPosition);
            if (canMove)
            {
                mainCam.transform.position = new Vector3(mainCam.transform.position.x + (speed * 2 * Time.deltaTime), mainCam.transform.position.y, mainCam.transform.position.z);
            }
        }

        //jump
        if (Input.GetKey(KeyCode.Space) && canJump)
        {
            // Jump clears canJump before its first yield, so holding Space starts only one
            // coroutine per second.
            StartCoroutine(Jump());
        }

        //check for camera movement
        if (transform.position.x <= leftBound.transform.position.x || transform.position.x >= rightBound.transform.position.x )
        {
            canMove = false;
        }
        else
        {
            canMove = true;
        }
    }

    IEnumerator Jump()
    {
        canJump = false;
        Debug.Log("!!!");
        // Replaces the whole velocity, so sideways and z motion from physics are zeroed; with
        // speed 2 the upward speed is 10.
        rb.velocity = new Vector3(0, speed * 5);

        yield return new WaitForSeconds(1.0f);
        canJump = true;
    }

    public void incrementScore()
    {
        score += 1;
        scoreText.text = score.ToString();
        // Only the call that makes score exactly equal coinCount plays the done clip; every other
        // call plays the AudioSource's own clip.
        if(score == coinCount)
        {
            GetComponent<AudioSource>().PlayOneShot(done);
        }
        else
        {
            GetComponent<AudioSource>().Play();
        }
    }
}

using UnityEngine;

public class MovementZone : MonoBehaviour
{
    private Player p;
    // Start is called before the first frame update
    void Start()
    {
        p = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Here");
        // Player.Update recomputes canMove from its bounds every frame, overriding this value.
        p.canMove = true;
    }
}

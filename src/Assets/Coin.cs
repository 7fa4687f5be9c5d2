using UnityEngine;

public class Coin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(transform.position, 5.0f);
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision");
        // Any collision, not only the player's, scores a point and removes the coin.
        FindObjectOfType<Player>().incrementScore();
        Destroy(gameObject);
    }
}

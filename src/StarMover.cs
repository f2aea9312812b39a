/*
 * Scrolls a star each frame and, on any trigger contact, plays the pickup sound and destroys it,
 * counting it in StarSpawner.starsCollected only when the contact is the player.
 */
using UnityEngine;

public class StarMover : MonoBehaviour
{
    public float speed;
    public Vector2 direction;
    public AudioClip Poluchili;
    public float slowdown = 0.1f;

    void Update ()
    {  
        if (GameController.GameOver) transform.Translate(-slowdown * Time.deltaTime, 0, 0); 
        else
        transform.Translate(direction * -speed * Time.deltaTime);

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        AudioSource.PlayClipAtPoint(Poluchili, Camera.main.transform.position);
        
        if (other.tag == "Player")
        {
            // While bonusTime is positive a star counts double, e.g. a count of 5 becomes 7.
            if(GameController.bonusTime>0)
                StarSpawner.starsCollected+=2;
            else
                StarSpawner.starsCollected++;

            Destroy(gameObject);
        }else
            Destroy(gameObject);
    }

}

/*
 * Scrolls a reward pickup each frame and, when the player touches it, sets the GameController flag
 * matching rewardNumber, clears StarSpawner.spawnReward and removes the pickup.
 */
using UnityEngine;

public class RewardMover : MonoBehaviour
{
    public float speed;
    public Vector2 direction;
    public AudioClip Poluchili;
    public float slowdown = 0.1f;
    public int rewardNumber = 1;

    void Update ()
    {  
        // After game over the pickup drifts left at slowdown units per second instead of moving
        // opposite to direction at speed.
        if (GameController.GameOver) transform.Translate(-slowdown * Time.deltaTime, 0, 0); 
        else
        transform.Translate(direction * -speed * Time.deltaTime);

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        AudioSource.PlayClipAtPoint(Poluchili, Camera.main.transform.position);
        if (other.tag == "Player")
        {
            // A rewardNumber outside 1 to 6 sets no flag, but the pickup is still destroyed below.
            if (rewardNumber == 1) 
                GameController.rewardCollected = true;
            if (rewardNumber == 2)
                GameController.rewardTwoCollected = true;
            if (rewardNumber == 3)
                GameController.rewardThirdCollected = true;
            if (rewardNumber == 4)
                GameController.rewardFourCollected = true;
            if (rewardNumber == 5)
                GameController.rewardFiveCollected = true;
            if (rewardNumber == 6)
                GameController.rewardSixCollected = true;

            StarSpawner.spawnReward = false;
            Destroy(gameObject);
        }
        
    }

}

using UnityEngine;

public class LifeMover : MonoBehaviour
{
    public float speed;
    public Vector2 direction;
    public AudioClip Poluchili;
    public float slowdown = 0.1f;

    void Update () {
        //when the game is over 
        // the red-heart shaped crystals drift slowly instead of moving at full speed
        if (GameController.GameOver) {
            transform.Translate(-slowdown * Time.deltaTime , 0, 0);   
        }else{
            // Speed is negated, so a direction of (1,0) at speed 5 moves the crystal 5 units per
            // second left.
            transform.Translate(direction * (speed * (-1)) * Time.deltaTime);
        }

    }

    void OnTriggerEnter2D(Collider2D other){
        AudioSource.PlayClipAtPoint(Poluchili, Camera.main.transform.position);

        // increase the life counter when the player collects a red-heart shaped crystal 
        if (other.tag == "Player"){
            // Counted even when the life total cannot grow.
            StarSpawner.lifesCollected++;

            // check if life can increase
            if(Life.canIncrease == true){
                GameObject.FindGameObjectWithTag("Life").GetComponent<Life>().increaseLife();
            }
            // Only the player consumes the crystal.
            Destroy(gameObject);
        }
    }
}

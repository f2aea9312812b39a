using UnityEngine;

public class TimeMover : MonoBehaviour
{
    public float speed;
    public Vector2 direction;
    public AudioClip Poluchili;
    public float slowdown = 0.1f;
    // Length of the bonus time in seconds
    public float bonusLength = 5f;

    void Update () {
        // after game over the clock drifts slowly left
        if (GameController.GameOver) {
            transform.Translate(-slowdown * Time.deltaTime , 0, 0);
        }else{
            transform.Translate(direction * (speed * (-1)) * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        // the player starts the bonus time, in which each star counts twice
        if (other.tag == "Player"){
            AudioSource.PlayClipAtPoint(Poluchili, Camera.main.transform.position);
            GameController.bonusTime = bonusLength;
            Destroy(gameObject);
        }
    }
}

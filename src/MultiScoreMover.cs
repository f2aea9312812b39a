/*
 * Moves a pickup opposite to its direction at speed, and when an object tagged Player touches it,
 * plays a sound at the camera, adds multiScoreValue to the shared GameController.Scores and
 * destroys itself.
 */
using UnityEngine;

public class MultiScoreMover : MonoBehaviour
{
    public float speed;
    public Vector2 direction;
    public AudioClip Poluchili;
    public float slowdown = 0.1f;
    public int multiScoreValue = 10;

    void Update () {
        // Once the game is over, direction and speed are ignored and it drifts along negative x at
        // slowdown.
        if (GameController.GameOver) {
            transform.Translate(-slowdown * Time.deltaTime , 0, 0);   
        }else{
            transform.Translate(direction * (speed * (-1)) * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        if (other.tag == "Player"){
            AudioSource.PlayClipAtPoint(Poluchili, Camera.main.transform.position);
            GameController.Scores += multiScoreValue;
            Destroy(gameObject);
        }
    }
}

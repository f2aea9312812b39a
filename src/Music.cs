/*
 * Keeps one background music object alive across scene loads and mutes it on any frame the shared
 * paused flag is set.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public static bool paused;
    public static Music getInstance;

    void Awake(){

       // maintain only 1 background music instance when moving between scenes 
        if(getInstance == null){
            getInstance = this;
            audio.Play();
            DontDestroyOnLoad(transform.gameObject);
        }else if(getInstance != null){
            // Any later copy destroys itself, so the first one keeps playing without restarting.
            Destroy(gameObject);
        }
    }

    void Update () {
        if(paused){
            audio.mute = true;
        }else{
            audio.mute = false;
        }
    }

}

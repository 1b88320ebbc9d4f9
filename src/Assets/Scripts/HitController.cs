using UnityEngine;
using UnityEngine.SceneManagement;

public class HitController : MonoBehaviour
{
    // En cas de collision entre le joueur et la boule
    private void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.tag == "Ball") { // Alors on détruit le joueur et on charge la scène "lose"
            // Build index 2 is the lose scene. The load finishes after this frame, so Destroy
            // still runs.
            SceneManager.LoadScene(2);
            Destroy(this.gameObject);
        }
    }
}

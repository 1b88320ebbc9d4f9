using UnityEngine;
using UnityEngine.SceneManagement;

public class BulletTravelling : MonoBehaviour
{
    private float bulletSpeed = 10f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Appliquer la vitesse du projectile
        transform.Translate(0, bulletSpeed * Time.deltaTime, 0);

        // Si le projectile dépasse Y Hauteur max, il disparu
        if (transform.position.y > 5){
            // Translate moves along the bullet's own up axis. Bullets that pass y 5 are removed so
            // missed shots do not pile up.
            Destroy(this.gameObject);
        }
    }

    // Si collision avec la balle
    private void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.tag == "Ball") {
            Debug.Log("Hit");
            // The ball applies its own damage in its own collision callback, so the bullet only
            // removes itself.
            Destroy(this.gameObject);
        }
    }
}

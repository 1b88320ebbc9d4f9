using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{    
    private float _size;
    private float _life;
    private string _name;
    private float MAX_SIZE = 2.0f;

    private PhysicsMaterial2D physicMaterial2D;

    public void Init(float size) { // Pour initialiser la taille de la boule et life
            _size = size; // La taille donnée en paramètre
            // Size 4 gives (4 + 1) * 20 = 100 life, which is 10 bullet hits at 10 each.
            _life = (_size + 1) * 20; // Ici la vie est donnée en fonction de la taille de la boule : (taille + 1) * 20
            float randomInitialForceX = Random.Range(0, 2) == 0 ? -1000 : 1000; // Pour déterminer si la position sera à droite ou à gauche

            // This multiplies the prefab's scale rather than setting it, so size 4 with MAX_SIZE 2
            // doubles it. A second call to Init would scale it again.
            gameObject.transform.localScale *= _size / MAX_SIZE; // Appliqué la taille de la boule sur la boule

            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(randomInitialForceX, 200)); // Position initiale aléatoire de la boule

            // Appliqué un rebond de 1 et une friction de 0 (rebond uniforme)
            gameObject.GetComponent<Rigidbody2D>().drag = 0;
            // Each ball gets its own material instead of editing one that other colliders may
            // share.
            physicMaterial2D = new PhysicsMaterial2D { bounciness = 1, friction = 0 };
            gameObject.GetComponent<CircleCollider2D>().sharedMaterial = physicMaterial2D;
        }

    // Start is called before the first frame update
    void Start()
    {
        Init(4); // Initialiser boule avec une taille d'origine de 4
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision){ // Lors d'une collision entre la boule et le projectile
        if(collision.gameObject.tag == "Bullet") { // Si l'objet percuté est un projectile
            _life -= 10; // Alors la boule perd 10 points de vie
            Debug.Log(_life);
            if(_life <= 0){ // Si la vie tombe à 0 rediriger à la scene "win"
                // Build index 3 is the win scene, so the scene order in the build settings must
                // keep it there.
                SceneManager.LoadScene(3);
                Destroy(gameObject);
            }
        }
    }
}

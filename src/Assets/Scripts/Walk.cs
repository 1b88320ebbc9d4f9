using UnityEngine;
using UnityEngine.SceneManagement;

public class Walk : MonoBehaviour
{
    private bool isWalking;
    private bool isShooting;
    private SpriteRenderer spriteRenderer;
    private Animator animator;

    private Sprite spriteStand;
    private Sprite spriteShoot;

    private AudioSource myAudioSource;
    private AudioClip audioClipShoot;

    private float walkingSpeed = 5f; // Vitesse de mouvement du personnage
    private float delay = 0.0f;

    void Start()
    {
        // Récupérer les sprites
        spriteStand = Resources.Load<Sprite>("Sprites/stand");
        spriteShoot = Resources.Load<Sprite>("Sprites/shot");

        // A new AudioSource is added to the object every time Start runs.
        myAudioSource = gameObject.AddComponent<AudioSource>();
        audioClipShoot = Resources.Load<AudioClip>("Sounds/Shot"); // Charger la musique
       
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // Eviter un bug même à l'arret
        isWalking = false;
        isShooting = false;
        // The animator stays off unless an arrow key is held. Otherwise it would override the
        // stand and shoot sprites set directly below.
        animator.enabled = false;


        // Both flags were just cleared, so the stand sprite is set every frame and later steps may
        // replace it.
        if(isWalking == false && isShooting == false) {
            spriteRenderer.sprite = spriteStand; // Afficher le sprite à l'arret
        }
        
        // Vers la gauche
        if (Input.GetKey(KeyCode.LeftArrow)) {
            transform.Translate(-walkingSpeed * Time.deltaTime, 0, 0);
            // An x scale of 1 faces left and -1 faces right. Any other scale set on the object is
            // lost.
            gameObject.transform.localScale = new Vector3(1, 1, 1); // Pour retourner la Sprite vers la gauche
            isWalking = true;
            animator.enabled = true;
        }

        // Vers la droite
        if (Input.GetKey(KeyCode.RightArrow)) {
            transform.Translate(walkingSpeed * Time.deltaTime, 0, 0);
            gameObject.transform.localScale = new Vector3(-1, 1, 1); // Inverser le sprite vers la droite
            isWalking = true;
            animator.enabled = true;
        }

        // Si la barre d'espace est appuyée et si le joueur n'est pas en mouvement
        if (Input.GetKey(KeyCode.Space) && isWalking == false) {

            // isWalking comes from the arrow checks above, so those checks must run first for
            // shooting to be blocked while moving.
            spriteRenderer.sprite = spriteShoot; // Changer la sprite d'apparence

            // The delay only grows while space is held and the player stands. It is not cleared on
            // release, so a partial wait carries over.
            delay += Time.deltaTime; // Le délai est égal au temps actuel précédent + temps écoulé

            // Si le délai est pas entre 0 et 0.1 
            if(delay > 0.1f) {
                // This fires at most once per 0.1 s of holding, and the first shot waits at least
                // 0.1 s. Bullets spawn 1 unit above the player at z 0.
                Instantiate(Resources.Load<GameObject>("Prefabs/bullet"), new Vector3(transform.position.x, transform.position.y+1, 0), Quaternion.identity);
                myAudioSource.clip = audioClipShoot;
                // PlayOneShot lets rapid shots overlap instead of cutting each other off.
                myAudioSource.PlayOneShot(audioClipShoot); // Jouer la musque tirer
                delay = 0.0f;
            }

        }
        
    }
}

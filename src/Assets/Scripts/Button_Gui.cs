using UnityEngine;

public class Button_Gui : MonoBehaviour
{   
    private float fps; // Variable qui permet de garder en mémoire de le chiffre des fps
    private float posX; // Position X du personnage
    private float posY; // Position Y du personnage
    private float delay = 0.0f; // Variable qui permet de se donner un délai d'actualisation
    private bool displayFps = false; // Variable qui change de status quand on appuie sur le bouton, sert à afficher le nombre de fps
    private bool displayPos = false; // Variable qui change de status quand on appuie sur le bouton, sert à afficher sa position

    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // This lookup runs once. An object named "Player" must exist when the scene starts, or
        // Update fails on player.transform.
        player = GameObject.Find("Player"); // Pour séléctionner l'objet player
    }

    // Update is called once per frame
    void Update()
    {
        delay += Time.deltaTime; // Ajoute le temps écoulé au delay
        // The reset drops any time past 0.5 s, so the label refreshes roughly every half second.
        if(delay>0.5f){ // Si delay supérieur à 0.5
            // This is one frame's rate, not an average. A deltaTime of 0.016 s shows 62.5.
            fps = 1/Time.deltaTime; // Changer la valeur des fps
            delay = 0.0f; // Changer le Delay
        }

        // Mathf.Round sends halves to the even number, so 2.5 shows 2 and 3.5 shows 4.
        posX = Mathf.Round(player.transform.position.x); // Changer la valeur du X pour la position X de l'objet player
        posY = Mathf.Round(player.transform.position.y);// Changer la valeur du Y pour la position Y de l'objet player
    }

    // Affichage de texte + basic pour le modèle des boutons
    void OnGUI(){

        

        // OnGUI can run several times per frame, but GUI.Button returns true only on the click
        // event, so each click flips the flag once.
        if(GUI.Button(new Rect(20,20,80,20), "FPS")){ // Création du bouton FPS
            displayFps = !displayFps; // Si cliqué change le valeur de false à true et true à false
        }
        if(displayFps){ // Si il cliqué il s'affiche (vice versa)
            GUI.Label (new Rect (120, 20, 40, 20), fps.ToString()); // Il affiche le nombre de fps
        }

        if(GUI.Button(new Rect(20,50,80,20), "Position")){ // Création du bouton position
            displayPos = !displayPos; // Si cliqué change le valeur de false à true et true à false
        }
        if(displayPos){ // Si il cliqué il s'affiche (vice versa)
            GUI.Label (new Rect (120, 50, 80, 20), posX.ToString()); // Il affiche la position X actuelle du player
            GUI.Label (new Rect (140, 50, 80, 20), posY.ToString()); // Il affiche la position Y actuelle du player
        }   
    }
}

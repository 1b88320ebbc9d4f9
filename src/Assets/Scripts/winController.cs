using UnityEngine;
using UnityEngine.UIElements;

public class winController : MonoBehaviour
{
    private UIDocument uiDocument;
    private Button nextBtn;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // The UI document must contain a button named "BtnNext" before the click handler is
        // attached.
        uiDocument = GetComponent<UIDocument>();

        // Récupération du bouton next par son nom  
        nextBtn = uiDocument.rootVisualElement.Q<Button>("BtnNext"); 

        // Associer l'événement de clic au bouton
        nextBtn.clicked += nextBtnClicked;
    }

    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This opens the address in the system's default browser. No scene is loaded, so the game
    /// stays on this screen.
    /// </summary>
    private void nextBtnClicked()
    {
        // Ouvrir un url
        Application.OpenURL("http://localhost:3000/End");

        Debug.Log("Next");
    }
}

using UnityEngine;
using UnityEngine.UIElements;
using UnityEngine.SceneManagement;

public class menuControl : MonoBehaviour
{
    private UIDocument uiDocument;
    private Button playBtn;
    private Button quitBtn;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // Q returns null when no element has the given name, so "BtnPlay" and "BtnQuit" must match
        // the UI document.
        uiDocument = GetComponent<UIDocument>();

        // Récupération des boutons play et quit par leur nom
        playBtn = uiDocument.rootVisualElement.Q<Button>("BtnPlay");  
        quitBtn = uiDocument.rootVisualElement.Q<Button>("BtnQuit");    

        // Associer l'événement de clic au bouton
        playBtn.clicked += playBtnClicked;
        quitBtn.clicked += quitBtnClicked;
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
    /// Build index 1 is the game scene, the same one restartController loads.
    /// </summary>
    private void playBtnClicked()
    {
        // Charger la prochaine scène
        SceneManager.LoadScene(1);

        Debug.Log("Play");
    }

    /// <summary>
    /// Application.Quit does nothing in the editor, so the log is the only sign there.
    /// </summary>
    private void quitBtnClicked()
    {
        // Quitter l'application
        Application.Quit();

        Debug.Log("Quit");
    }
}

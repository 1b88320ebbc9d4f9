using UnityEngine;
using UnityEngine.UIElements;
using UnityEngine.SceneManagement;

public class restartController : MonoBehaviour
{
    private UIDocument uiDocument;
    private Button restartBtn;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // The UI document must contain a button named "BtnRestart" before the click handler is
        // attached.
        uiDocument = GetComponent<UIDocument>();

        // Récupération du bouton restart par son nom  
        restartBtn = uiDocument.rootVisualElement.Q<Button>("BtnRestart"); 

        // Associer l'événement de clic au bouton
        restartBtn.clicked += restartBtnClicked;
    }

    /// <summary>
    /// This loads build index 1, the same index as the menu's Play button.
    /// </summary>
    private void restartBtnClicked()
    {
        // Charger la scène de jeu
        SceneManager.LoadScene(1);

        Debug.Log("Restart");
    }

  
}

/*
 * Runs a keyboard menu with two choices, 0 for Play and 1 for Salir. W, S or the arrow keys move
 * the selection, the selected button is enlarged, and Space acts on it.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public int Opcion = 0;

    public GameObject Play;
    public GameObject Creditos;
    public GameObject Salir;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        


        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) )
        {

            Opcion += 1;

        }
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {

            Opcion -= 1; 

        }

        
        // The index wraps: pressing down on 1 gives 2, which becomes 0, and pressing up on 0 gives
        // -1, which becomes 1.
        if (Opcion > 1)
        {
            Opcion = 0;

        }
        if(Opcion < 0)
        {
            Opcion = 1;

        }

        if (Opcion == 0)
        {
            Play.gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
        }
        else
        {
            Play.gameObject.transform.localScale = new Vector3(.8f, .8f, .8f);
        }

        

        if (Opcion == 1)
        {
            Salir.gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
        }
        else
        {
            Salir.gameObject.transform.localScale = new Vector3(.8f, .8f, .8f);
        }

        // Application.LoadLevel loads the scene by name, so "GameScene" must be listed in the
        // build settings.
        if (Opcion == 0 && Input.GetKeyDown(KeyCode.Space))
        {

            Application.LoadLevel("GameScene");
        }
      


        if (Opcion == 1 && Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("Quit");
            Application.Quit();
        }
     


    }
}

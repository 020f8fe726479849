/*
 * Mirrors the Osito object's Vidas into a text label every frame and sets this Image's alpha from
 * the same count.
 */
using UnityEngine;
using UnityEngine.UI;
public class Corazon : MonoBehaviour
{
    private Image image;
    private Osito osito;

    public int Vida = 0;
    public Text VidaT;
    void Start()
    {
        osito = GameObject.Find("Osito").GetComponent<Osito>();

        Vida = osito.Vidas;

        VidaT.text = Vida.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        Vida = osito.Vidas;

        VidaT.text = Vida.ToString();

       
            // Alpha goes back to fully opaque each frame, so any count other than 2 or 1 shows at
            // full alpha.
            image = GetComponent<Image>();

            Color c = image.color;
            c.a = 1f;
            image.color = c;
            
        if(osito.Vidas == 2)
        {

            image = GetComponent<Image>();

            c.a = .75f;
            image.color = c;

        }
        // Example: with Vidas at 1 the 0.75 branch is skipped and alpha ends at 0.25.
        if (osito.Vidas == 1)
        {

            image = GetComponent<Image>();

            c.a = .25f;

            image.color = c;

        }
    }
}

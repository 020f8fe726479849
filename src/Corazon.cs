using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mirrors Osito.Vidas as text and fades the heart: 1 for three or more lives, 0.75 for two, 0.25
/// for one.
/// </summary>
public class Corazon : MonoBehaviour
{
    private Image image1;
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
        // Read every frame because Osito lowers Vidas on each trash-can hit.
        Vida = osito.Vidas;

        VidaT.text = Vida.ToString();

       
            // Full alpha is the default, so zero or negative lives also show a full heart.
            image1 = GetComponent<Image>();

            Color c = image1.color;
            c.a = 1f;
            image1.color = c;
            
        if(osito.Vidas == 2)
        {

            image1 = GetComponent<Image>();

            c.a = .75f;
            image1.color = c;

        }
        if (osito.Vidas == 1)
        {

            image1 = GetComponent<Image>();

            c.a = .25f;

            image1.color = c;

        }
    }
}

using UnityEngine;

/// <summary>
/// A trash can that moves left, speeds up with time and score, and is removed after 10 seconds.
/// </summary>
public class Obstaculo : MonoBehaviour
{


    public float Tiempo;
    public float Vel;

    
   
    private Osito osito;
    
    
    Collider2D m_Collider;

    // Start is called before the first frame update
    void Start()
    {
        Vel = -1;

        osito = GameObject.Find("Osito").GetComponent<Osito>();
     
        //Fetch the Collider component from the GameObject
        m_Collider = GetComponent<Collider2D>();
       
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vel * Time.deltaTime, 0, 0);

        Tiempo += 1 * Time.deltaTime;

        if (Tiempo > 10)
        {
            Destroy(this.gameObject);
        }

        // The time rule is checked first so a score of 2 or more overrides it; a score of 10 gives
        // -7.
        if (osito.TiempoGeneral > 10)
        {
            Vel = -2f;
        }

        if (osito.Puntuacion >= 2)
        {
            Vel = -3f;
        }
        if (osito.Puntuacion >= 5)
        {
            Vel = -4f;
        }
        if (osito.Puntuacion >= 8)
        {
            Vel = -5f;
        }
        if (osito.Puntuacion >= 10)
        {
            Vel = -7f;
        }
    }
    /// <summary>
    /// Toggling on every contact with Osito means a second contact turns the collider back on.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Osito")
        {

            //When the GameObject collides with another GameObject, it will turn the Collider off or on depending on if it is already on or off

            m_Collider.enabled = !m_Collider.enabled;
          
        }
    }



}

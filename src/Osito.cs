/*
 * Controls the player character. Space makes it jump while grounded. Collisions with objects
 * tagged Head, Body and Legs set flags, which become one point once all three are set. Trigger
 * contact with BoteBasura costs a life and, at zero lives, loads an ending scene chosen by score.
 * TiempoGeneral and Puntuacion are public and are read by the spawners, the scrolling objects and
 * the UI scripts to scale speed and pacing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Osito : MonoBehaviour
{
    public Rigidbody2D rb;

    /// <summary>
    /// F is the upward impulse of a jump; at 0, Space plays the sound but the body does not move.
    /// </summary>
    public int F = 0;
    public int Anim;
    
    public int Speed;
    public bool Salto;
    public Animator anim;
    public float TiempoGeneral;

    public bool Head;
    public bool Body;
    public bool Legs;

    public bool NRobot;

    

    public int Puntuacion;

    public Text Puntos;

    public int Vidas;

    private Animator m_Animator;
    public AudioSource Sonidos;
    public AudioSource Auch;
    public AudioSource Points;

    /// <summary>
    /// Indexes 0 to 4 are used below, so the array needs at least five clips.
    /// </summary>
    public AudioClip[] Audio;

   

    // Start is called before the first frame update
    void Start()
    {
        
        rb = GetComponent<Rigidbody2D>();

        Speed = 1;

        Head = false;
        Body = false;
        Legs = false;

       
        NRobot = false;

        

        //Save GameObject's Animator component
        m_Animator = gameObject.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        TiempoGeneral += Time.deltaTime;

        // Salto is set on landing on Piso or BoteBasura and cleared on leaving them or on jumping,
        // so a second press in the air does nothing.
        if (Input.GetKeyDown(KeyCode.Space) && Salto)
        {
            Sonidos.clip = Audio[1];
            Sonidos.Play();
            Sonidos.loop = false;

            rb.AddForce(new Vector3(0, F, 0), ForceMode2D.Impulse);

            Salto = false;
        }

        if (TiempoGeneral > 10)
        {
            Speed = 2;
            Sonidos.pitch = 1.2f;
        }

        // The score tiers override the time tier: at Puntuacion 5 the pitch ends at 1.8 while
        // Speed stays 3.
        if (Puntuacion >= 2)
        {
            Speed = 3;
            Sonidos.pitch = 1.5f;
        }
        if (Puntuacion >= 5)
        {
            Speed = 3;
            Sonidos.pitch = 1.8f;
        }
        anim = gameObject.GetComponent<Animator>();

        anim.speed = Speed;

        // All three flags are cleared together, so collecting a part twice before finishing the
        // set still adds only one point.
        if (Head && Body && Legs)
        {
            
            Puntuacion += 1;

            Head = false;
            Body = false;
            Legs = false;

            Points.clip = Audio[4];
            Points.Play();
        }

        Puntos.text = Puntuacion.ToString();




        

        



    }



    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Piso" || collision.gameObject.tag == "BoteBasura")
        {
            Sonidos.clip = Audio[0];
            Sonidos.Play();
            Sonidos.loop = true;

            Salto = true;

            anim.SetBool("Salto", false);


        }
        if (collision.gameObject.tag == "Head")
        {
            Head = true;

            Points.clip = Audio[3];
            Points.Play();

        }
        if (collision.gameObject.tag == "Body")
        {
            Body = true;

            Points.clip = Audio[3];
            Points.Play();
        }
        if (collision.gameObject.tag == "Legs")
        {
            Legs = true;

            Points.clip = Audio[3];
            Points.Play();
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Piso" || collision.gameObject.tag == "BoteBasura")
        {
            Salto = false;

            anim.SetBool("Salto", true);


        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "BoteBasura")
        {
            Auch.clip = Audio[2];
            Auch.Play();
            Auch.loop = false;

            // Vidas drops before the ending checks below, so the hit that takes it from 1 to 0
            // loads a scene in the same call.
            Vidas -= 1;
            anim.SetBool("Daño", true);

        }
        // One ending per score band: Endgame below 5, FinalBueno from 5 to 9, FinalMalo from 10.
        if (collision.gameObject.tag == "BoteBasura" && Vidas <=0 && Puntuacion < 5)
        {
            Application.LoadLevel("Endgame");
        }
        if (collision.gameObject.tag == "BoteBasura" && Vidas <= 0 && Puntuacion >= 5 && Puntuacion < 10)
        {
            Application.LoadLevel("FinalBueno");
        }
        if (collision.gameObject.tag == "BoteBasura" && Vidas <= 0 &&  Puntuacion >= 10)
        {
            Application.LoadLevel("FinalMalo");
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "BoteBasura")
        {
            

            anim.SetBool("Daño", false);

        }
    }



}

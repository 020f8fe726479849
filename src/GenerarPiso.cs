using UnityEngine;

/// <summary>
/// Spawns a floor segment every tiempomax seconds at this object's position.
/// </summary>
public class GenerarPiso : MonoBehaviour
{
    public GameObject Piso;

    public float tiempo = 0.0f;
    public float tiempomax = 0.0f;
    public float tiempomin = 0.0f;

    private Osito osito;
   
    // Start is called before the first frame update
    void Start()
    {
        
         // Starting at tiempomin shortens the wait before the first segment.
         tiempo = tiempomin;

        osito = GameObject.Find("Osito").GetComponent<Osito>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        tiempo += Time.deltaTime;

        Piso.transform.position = transform.position;

        // With tiempomax at 0 a segment is spawned on every physics step.
        if (tiempo > tiempomax)
        {
            
                Instantiate(Piso);

                tiempo = 0;
        }



        
    }


}

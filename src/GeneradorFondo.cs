/*
 * Spawns a copy of the head or body prefab at this object's position after each random wait, and
 * lowers the wait's upper bound as Osito's Puntuacion rises. FixedUpdate adds to tiempo and
 * compares it with spawntiempo, and SetRandomTime draws the next wait.
 */
using Random = UnityEngine.Random;
using UnityEngine;

public class GeneradorFondo : MonoBehaviour
{
    public GameObject head;
    public GameObject body;
    public GameObject legs;
    public float tiempo = 0.0f;
    public float tiempomax = 0.0f;
    public float tiempomin = 0.0f;
    public float spawntiempo = 0.0f;
    private Osito osito;
    
    // Start is called before the first frame update
    void Start()
    {
        SetRandomTime();
        tiempo = tiempomin;

        osito = GameObject.Find("Osito").GetComponent<Osito>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        tiempo += Time.deltaTime;

        // Instantiate copies take their source's position, so each new piece appears at the
        // spawner.
        head.transform.position = transform.position;
        body.transform.position = transform.position;
        legs.transform.position = transform.position;

            if (tiempo > spawntiempo)
            {
                // Integer Random.Range excludes its upper bound, so rand is 1 or 2 and either head
                // or body is chosen.
                int rand = Random.Range(1, 3);
                if (rand == 1)
                {
                    Instantiate(head);
                    SetRandomTime();
                    tiempo = 0f;
                }
                if (rand == 2)
                {
                    Instantiate(body);
                    SetRandomTime();
                    tiempo = 0f;
                }
            
            }
            
        
        // Later checks override earlier ones: Puntuacion 3 sets 5 and then 3, and at 0 the
        // Inspector value stays.
        if (osito.Puntuacion > 0)
        {
            tiempomax = 5.0f;

        }
        if (osito.Puntuacion > 2)
        {
            tiempomax = 3.0f;

        }
        if (osito.Puntuacion > 4)
        {
            tiempomax = 2.0f;

        }
    }

    private void SetRandomTime()
    {
        if (tiempo > spawntiempo)
        {
            spawntiempo = Random.Range(tiempomin, tiempomax);
            tiempo = 0;

        }
    }
}

/*
 * Keeps a bot facing the player and, while a forward box cast sees a Player-tagged collider and
 * the agent's remaining distance is under 10, loads the end scene after three seconds.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class BOT : MonoBehaviour
{
    private Transform target;
    private NavMeshAgent agent;

    public LayerMask playerLayer;
    public float detectionRange = 5f;
    public float boxCastDistance = 1f; 
    private float time = 3f;
    private bool isViewPort;

    void Update()
    {
        transform.LookAt(target.transform.position);

        RaycastHit hit;
        // Half of localScale serves as the box half-extents; when the cast hits nothing,
        // isViewPort keeps its last value.
        if (Physics.BoxCast(transform.position, transform.localScale/2f,transform.forward, out hit, transform.rotation,boxCastDistance))
        {
            if (hit.collider.CompareTag("Player"))
            {
                isViewPort = true;
            }
            else
            {
                isViewPort = false;
            }
        }

        // Any frame failing this check resets the timer, so the three seconds must be
        // uninterrupted.
        if (agent.remainingDistance<10f &&isViewPort)
        {
            time -= Time.deltaTime;
            if (time<=0)
            {
                time = 3f;
                SceneManager.LoadScene("end");
            }
        }
        else
        {
            time = 3f;
            agent.destination = transform.position;
        }

    }

    private void Start()
    {
        target = FindObjectOfType<Player_ultimate>().transform;
        agent = GetComponent<NavMeshAgent>();
    }

}

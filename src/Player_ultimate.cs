/*
 * Drives the player with keyboard input: vertical axis moves along its facing, horizontal axis
 * turns it, Space starts a timed dash, and C toggles between full and half scale. Trigger
 * colliders with portal tags load another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_ultimate : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float rotationSpeed = 5f;

    public float dashDistance = 10f;
    public float dashCooldown = 5f;
    private bool canDash = true;
    private Vector3 originalScale;
    private bool isResized=false;

    void Start()
    {
        originalScale=transform.localScale;
    }
    void Update()
    {
        // 移動処理
        float moveZ = Input.GetAxis("Vertical");
        transform.Translate(Vector3.forward * moveZ * moveSpeed * Time.deltaTime);

        // 回転処理
        float rotateY = Input.GetAxis("Horizontal");
        // Rotation is not scaled by deltaTime, so full input turns rotationSpeed degrees every
        // frame, 5 degrees per frame by default.
        transform.Rotate(Vector3.up, rotateY * rotationSpeed);
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");
        // ダッシュ処理


        if (Input.GetKeyDown(KeyCode.Space) && canDash)
        {
            StartCoroutine(Dash());
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (isResized)
            {
                transform.localScale = originalScale;
                isResized = false;
            }
            else
            {
                transform.localScale = originalScale * 0.5f; // Halve the size
                isResized = true;
            }
        }
    }

    private System.Collections.IEnumerator Dash()
    {
        canDash = false;

        Vector3 startPosition = transform.position;
        Vector3 endPosition = transform.position + transform.forward * dashDistance;
        float startTime = Time.time;
        float distance = Vector3.Distance(startPosition, endPosition);
        // The distance equals dashDistance, so journeyTime is 1 second whenever dashDistance is
        // nonzero; e.g. 10 / 10 = 1.
        float journeyTime = distance / dashDistance;

        while (Time.time - startTime < journeyTime)
        {
            float t = (Time.time - startTime) / journeyTime;
            transform.position = Vector3.Lerp(startPosition, endPosition, t);
            yield return null;
        }
        // The last loop frame leaves t below 1, so the position is snapped to the exact end.
        transform.position = endPosition;

        // The cooldown starts after the dash finishes, so with defaults a new dash becomes
        // possible about 6 seconds after the previous one began.
        yield return new WaitForSeconds(dashCooldown);

        canDash = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("1_port"))
        {
            SceneManager.LoadScene( "2");
        }
        if (other.CompareTag("2_port"))
        {
            SceneManager.LoadScene("3");
        }
        if (other.CompareTag("3_port"))
        {
            SceneManager.LoadScene("end(good)");
        }
    }
}

/*
 * Fades a TMP text from fully opaque to fully transparent over fadeDuration seconds, starting when
 * the object starts.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class text_fade : MonoBehaviour
{
    public TMP_Text fade;

    public float fadeDuration = 1f;

    void Start()
    {
        StartCoroutine(FadeOut());
    }


    private IEnumerator FadeOut()
    {
        float elapsedTime = 0f;
        Color originalColor = fade.color;

        while (elapsedTime < fadeDuration)
        {
            // Alpha starts at 1 whatever the text's own alpha; e.g. with fadeDuration 1, 0.25
            // seconds in gives alpha 0.75.
            float alpha = Mathf.Lerp(1f, 0f, elapsedTime / fadeDuration);
            fade.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure that the color is set to fully transparent at the end
        fade.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0f);
    }
}

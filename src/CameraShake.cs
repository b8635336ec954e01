/*
 * Coroutine that jitters the main camera around its starting position for a fixed time and then
 * puts it back. Callers must run Shake through StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
        // How long the object should shake for.
        private float duration = 0.3f;

        // Amplitude of the shake. A larger value shakes the camera harder.
        private float magnitude = 0.1f;

        public IEnumerator Shake()
        {
            float elapsed = 0.0f;
            Vector3 originalCamPos = Camera.main.transform.position;

            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;

                float percentComplete = elapsed / duration;
                // Damper stays 1 for the first 75% of the shake, then falls linearly to 0. For
                // example, at 0.9 progress it is 1 - (3.6 - 3) = 0.4.
                float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

                // map noise to [-1, 1]
                float x = Random.value * 2.0f - 1.0f;
                float y = Random.value * 2.0f - 1.0f;
                x *= magnitude * damper;
                y *= magnitude * damper;
                Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);

                yield return null;
            }
            Camera.main.transform.position = originalCamPos;
        }
}

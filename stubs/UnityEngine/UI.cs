// Stand-in of Unity's UI (not Unity's code): the values the scripts set and read, nothing drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1f;
        private float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class CanvasRenderer
    {
        private float alpha = 1f;

        public float GetAlpha() => alpha;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
        private float targetAlpha, fadeSpeed;

        /// <summary>
        /// ignoreTimeScale is ignored here: the fade always follows Time.deltaTime.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            targetAlpha = alpha;
            fadeSpeed = duration > 0f ? System.Math.Abs(alpha - canvasRenderer.GetAlpha()) / duration : float.MaxValue;
        }

        private void Update()
        {
            if (fadeSpeed > 0f)
            {
                canvasRenderer.SetAlpha(Mathf.MoveTowards(canvasRenderer.GetAlpha(), targetAlpha, fadeSpeed * Time.deltaTime));
            }
        }
    }
}

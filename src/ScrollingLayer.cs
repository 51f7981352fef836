using UnityEngine;

//script responsible for changing the offset of textures with respect to the time and player speed (parallax effect)
public class ScrollingLayer : MonoBehaviour
{
    public Renderer mainRenderer;
    public float startingSpeed;

    private Vector2 offset;
    private float width, height;

    // Use this for initialization
    void Start()
    {
        offset = mainRenderer.material.mainTextureOffset;

        // Scale is reset before reading bounds so width and height are the unscaled size.
        transform.localScale = new Vector3(1f, 1f, 1f);

        width = mainRenderer.bounds.size.x;
        height = mainRenderer.bounds.size.y;

        float orthoHeight = Camera.main.orthographicSize * 2f;

        // Visible world width is 2 * orthographicSize * aspect. Size 5 on 1920x1080 gives height
        // 10 and width about 17.78.
        float screenWidth = orthoHeight / Screen.height * Screen.width;

        Vector3 tempScale = transform.localScale;
        tempScale.x = screenWidth / width;
        transform.localScale = tempScale;

        tempScale = transform.localScale;
        tempScale.z = orthoHeight / height;
        transform.localScale = tempScale;
    }

    // Update is called once per frame
    void Update()
    {
        offset.x += startingSpeed * Time.deltaTime;


        // The texture repeats, so removing a whole unit leaves the image unchanged while keeping
        // the offset small.
        if (offset.x > 1f)
        {
            offset.x -= 1f;
        }

        
        mainRenderer.material.SetTextureOffset("_MainTex", offset);
    }

    public void SetSpeed(float speed)
    {
        startingSpeed = speed;
    }
}
